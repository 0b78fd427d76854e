/*
 * At start, activates the player object whose index is saved in preferences, defaulting to 2.
 */
using UnityEngine;

public class playerChange : MonoBehaviour {
	public GameObject[] Players;
	

	private int playerNum=2;
	
	void Start () {
		
		if(!PlayerPrefs.HasKey("player")){
			PlayerPrefs.SetInt("player",2);
		}
		
		playerNum=PlayerPrefs.GetInt("player");
		
		// A saved 0 becomes 1, so index 0 is never activated.
		if(playerNum == 0){
			playerNum=1;	
		}
		
		Players[playerNum].SetActiveRecursively(true);
	}
	
}
