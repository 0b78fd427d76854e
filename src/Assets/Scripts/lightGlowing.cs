/*
 * Makes the attached light pulse by easing its intensity toward maxIntencity, then toward
 * minIntencity, and back again, once per frame after all updates.
 */
using UnityEngine;

public class lightGlowing : MonoBehaviour {
	
	//Max and Min intencity of light.
	public float dumping;
	public float maxIntencity;
	public float minIntencity;
	
	private bool falling;
	private float curVal;
	
	
	private bool rising =true;
	
	void LateUpdate () {
		
		light.intensity = curVal;
		
		if(rising){
			curVal = Mathf.Lerp(curVal, maxIntencity, Time.deltaTime*dumping);
			
			// Lerp only approaches its target and never reaches it, so the 0.2 margin is what lets
			// the direction flip.
			if(curVal>=maxIntencity-0.2f){
	 			rising = false;
				falling = true;
			}
		}
		
		if(falling){
			curVal = Mathf.Lerp(curVal, minIntencity, Time.deltaTime*dumping);
			
			if(curVal<=minIntencity+0.2f){
	 			falling = false;
				rising = true;
			}
		}
	}
}
