using UnityEngine;

public class RotationObj : MonoBehaviour {
	public Vector3 speedirection;
	// Use this for initialization
	void Start () 
	{
	
	}

	void LateUpdate()
	{
		transform.Rotate (speedirection);
	}

}
