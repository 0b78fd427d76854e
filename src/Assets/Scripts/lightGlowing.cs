using UnityEngine;

public class lightGlowing : MonoBehaviour {
	
	//Max and Min intencity of light.
	public float dumping;
	public float maxIntencity;
	public float minIntencity;
	
	private bool bc;
	private float curVal;
	
	
	private bool go =true;
	
	void LateUpdate () {
		
		light.intensity = curVal;
		
		if(go){
			curVal = Mathf.Lerp(curVal, maxIntencity, Time.deltaTime*dumping);
			
			if(curVal>=maxIntencity-0.2f){
	 			go = false;
				bc = true;
			}
		}
		
		if(bc){
			curVal = Mathf.Lerp(curVal, minIntencity, Time.deltaTime*dumping);
			
			if(curVal<=minIntencity+0.2f){
	 			bc = false;
				go = true;
			}
		}
	}
}
