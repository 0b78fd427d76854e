/*
 * Flashes a lightning sprite. While start is set, a flash begins every three seconds. The flash
 * plays a thunder clip and jumps between preset positions and random frames, and the last frame is
 * shown whenever no flash is active.
 */
using UnityEngine;

public class lightingEffect : MonoBehaviour {
	
	public Texture2D[] frames;
	public Vector3[] positions;
	public bool start;
	public AudioClip[] lighting;
	
	[HideInInspector]public bool doLight;
	[HideInInspector]public float currentFrame;
	
			float flashTime=0.0f;
			float waitTime=0.0f;
			bool playThunder=false;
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
			
			waitTime+=Time.deltaTime;
			
			if(waitTime > 3.0){
			doLight = true;
			playThunder = true;
				waitTime=0.0f;
			}
			
		}
		
		if(doLight == true){
			flashTime+=Time.deltaTime;
			if(playThunder == true){
				playThunder=false;
				AudioSource.PlayClipAtPoint(lighting[currentAudio],transform.position);
				currentAudio=Random.Range(0,2);
			}
			// The limit is drawn again each frame, so a flash ends after a random length somewhere
			// between 0.1 and 0.8 seconds.
			if(flashTime>Random.Range(0.1f,0.8f)){
				doLight=false;
				flashTime=0.0f;
			}	
			// Integer Random.Range excludes 4, so positions needs at least four entries.
			transform.localPosition=positions[Random.Range(0,4)];
			currentFrame = Random.Range(0,frames.Length);
			renderer.material.mainTexture = frames[Mathf.RoundToInt(currentFrame)];
		}
		
		if(doLight == false){
				renderer.material.mainTexture = frames[frames.Length-1];
		}
	}
}
