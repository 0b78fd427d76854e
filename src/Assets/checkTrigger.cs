/*
 * Reacts to colliders tagged triggers. Entering one turns on csTempleRun auto-run and, unless it
 * is disabled, applies FogColor and asks changeTiles to show the next map; leaving turns auto-run
 * off.
 */
using UnityEngine;

public class checkTrigger : MonoBehaviour
{
	csTempleRun runner;
	changeTiles tiles;
	bool disabled;
	public Color FogColor;
	int currentMap = 1;
	bool exited;
	float time;
	void Awake(){
		currentMap = 1;
		runner = GameObject.Find("TheRunner").GetComponent<csTempleRun>();
		tiles = GameObject.Find("TheRunner").GetComponent<changeTiles>();
	}
	
	void Update(){

		if (exited)
		{
			time += Time.deltaTime;
			if (time > 5){
				disabled =false;
				exited = false;
				time = 0;
			}
		}
	}

	void OnTriggerEnter(Collider tr){
		print (tr.gameObject.name);
		if (tr.gameObject.tag == "triggers"){ runner.playerAutoRun = true; 
			if (disabled == false){
 RenderSettings.fogColor = FogColor;
				GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor = FogColor;

			disabled =true;
			tiles.showMap(true, currentMap);

			// The map number cycles 1 through 7, then back to 1. The trigger stays disabled until
			// Update counts five seconds after an exit.
			if (currentMap <= 6){currentMap +=1;} else if(currentMap ==7){currentMap =1;}
			}
		}
	}

	void OnTriggerExit(Collider tr){
		print (tr.gameObject.name);
		if (tr.gameObject.tag == "triggers"){ runner.playerAutoRun = false; 

			exited = true;
			time = 0;
		}
	}

}
