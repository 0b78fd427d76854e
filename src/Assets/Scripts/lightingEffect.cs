using UnityEngine;

public class lightingEffect : MonoBehaviour {
	
	public Texture2D[] frames;
	public Vector3[] positions;
	public bool start;
	public AudioClip[] lighting;
	
	[HideInInspector]public bool doLight;
	[HideInInspector]public float currentFrame;
	
			float t1=0.0f;
			float t2=0.0f;
			bool audioR=false;
			int currentAudio=0;
	void Start(){
		
		
		AudioSource.PlayClipAtPoint(lighting[currentAudio],transform.position);
		
		if(currentAudio==0){
			currentAudio=1;
		}else if(currentAudio==1){
			currentAudio=0;
		}
		
	}
	
	void Update () {
		
		if(start == true){
			
			t2+=Time.deltaTime;
			
			if(t2 > 3.0){
			doLight = true;
			audioR = true;
				t2=0.0f;
			}
			
		}
		
		if(doLight == true){
			t1+=Time.deltaTime;
			if(audioR == true){
				audioR=false;
				AudioSource.PlayClipAtPoint(lighting[currentAudio],transform.position);
				currentAudio=Random.Range(0,2);
			}
			if(t1>Random.Range(0.1f,0.8f)){
				doLight=false;
				t1=0.0f;
			}	
			transform.localPosition=positions[Random.Range(0,4)];
			currentFrame = Random.Range(0,frames.Length);
			renderer.material.mainTexture = frames[Mathf.RoundToInt(currentFrame)];
		}
		
		if(doLight == false){
				renderer.material.mainTexture = frames[frames.Length-1];
		}
	}
}
