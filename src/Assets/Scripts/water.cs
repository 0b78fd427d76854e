/*
 * Scrolls the material's texture offset by speedDirection each frame, without scaling by frame
 * time.
 */
using UnityEngine;

public class water : MonoBehaviour {
	
	public Vector2 speedDirection;
	
	void Start(){
	}
	
	void LateUpdate () {
		renderer.material.mainTextureOffset+= speedDirection;
	}
}
