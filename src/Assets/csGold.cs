/*
 * Spins the object about the world up axis, scaled by frame time so speed ignores frame rate.
 */
using UnityEngine;

public class csGold : MonoBehaviour 
{
	void LateUpdate()
	{ 
		transform.RotateAround(Vector3.up, 5.0F * Time.deltaTime);
	}

}
