using UnityEngine;

public class lightGlowing : MonoBehaviour {
	
	//Max and Min intencity of light.
	public float dumping;
	public float maxIntencity;
	public float minIntencity;
	
	private bool bc;
	private float minVal;
	private float maxVal;
	private float curVal;
	
	
	private bool go =true;
	
	void LateUpdate () {
		
		maxVal = maxIntencity;
		minVal = minIntencity;
		light.intensity = curVal;
		
		if(go){
			curVal = Mathf.Lerp(curVal, maxVal, Time.deltaTime*dumping);
			
			if(curVal>=maxVal-0.2f){
	 			go = false;
				bc = true;
			}
		}
		
		if(bc){
			curVal = Mathf.Lerp(curVal, minVal, Time.deltaTime*dumping);
			
			if(curVal<=minVal+0.2f){
	 			bc = false;
				go = true;
			}
		}
	}
}
