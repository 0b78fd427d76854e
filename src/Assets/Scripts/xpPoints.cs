/*
 * Turns run distance into experience. Update keeps score at five times csTempleRun's
 * m_distanceRun, and setXp adds score as a percentage of the current level's target, saving
 * xpLevel and xpPoints to PlayerPrefs.
 */
using UnityEngine;

public class xpPoints : MonoBehaviour {

	float score;
	float xp;
	int level;
	
	int levelScore;
	int scorePerLevel=2000;
	float gotXP;
	
	
	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt("xpLevel");
		xp=PlayerPrefs.GetFloat("xpPoints");
	}
	
	// Update is called once per frame
	void Update () {
		score = GetComponent<csTempleRun>().m_distanceRun*5;
	}
	
	public void setXp(){
		if(level==0){
			PlayerPrefs.SetInt("xpLevel",1);
			level=1;
		}
		if(level==1){
			levelScore=4000;
			gotXP = score*100/levelScore;
			if(gotXP+xp >= 100){
					PlayerPrefs.SetInt("xpLevel",level+1);
					PlayerPrefs.SetFloat("xpPoints",100);
			}else{
				PlayerPrefs.SetFloat("xpPoints",gotXP+xp);
			}
		}else{
			// For example, level 3 needs 8000, so a score of 2000 adds 25 points; a total of 100
			// or more raises the level.
			levelScore = level*scorePerLevel+2000;
			gotXP = score*100/levelScore;
			if(gotXP+xp >= 100){
				PlayerPrefs.SetInt("xpLevel",level+1);
				PlayerPrefs.SetFloat("xpPoints",100);
			}else{
				PlayerPrefs.SetFloat("xpPoints",gotXP+xp);	
			}
		}
		xp=PlayerPrefs.GetFloat("xpPoints");
	}
}
