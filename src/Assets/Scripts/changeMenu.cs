using UnityEngine;

public class changeMenu : MonoBehaviour 
{
	public GameObject day;
	public GameObject night;
	// Use this for initialization
	void Start ()
	{
		if (timeSinceStart.SinceTime > 5) {
			
		}
		if (PlayerPrefs.GetInt("menuN")==1) {
			night.SetActiveRecursively(true);
			day.SetActiveRecursively(false);
		}else{
			day.SetActiveRecursively(true);
			night.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update() {
		
	}
}
