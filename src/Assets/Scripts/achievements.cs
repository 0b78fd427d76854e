/*
 * Tracks sixteen achievements, stored as "true" or "false" strings under PlayerPrefs keys ach0 to
 * ach15, and pops up the name of each one as it is earned. Start loads the names, then creates the
 * keys on first run or when renew is set, and otherwise reads them back. Outside level 0,
 * LateUpdate checks the runner's counters against each threshold. sendAch flips a key to "true"
 * and raises the popup, which OnGUI draws and removePop hides after about ten seconds.
 */
using UnityEngine;

public class achievements : MonoBehaviour 
{
	
	public bool debug;
	public bool show;
	public bool sound;
	public GUISkin skin;
	public GUIStyle noty;
	public int notyNum;
	public int n;
	public bool renew = false;
	//settings
	private string[] achID = new string[20];
	/// <summary>
	/// achStatus, achBool and achName share indices 0 to 15 with the ach keys.
	/// </summary>
	private string[] achStatus = new string[16];
	public bool[] achBool = new bool[16];
	private string[] achName = new string[16];

	csTempleRun runner;
	private bool sent;
	private float shownTime;

	void Start()
	{
		// Needs a scene object named TheRunner with a csTempleRun component, whose counters
		// LateUpdate reads every frame.
		runner = GameObject.Find ("TheRunner").GetComponent<csTempleRun> ();
		//names
		n = 0;
		
		achName [n] = "First Time Play";
		n++;
		achName [n] = "Collect Your First 40 Gems";
		n++;
		achName [n] = "Run 200 Meters";
		n++;
		achName [n] = "Make 500 Score In Single Run";
		n++;
		achName [n] = "Jump 50 Times In Total";
		n++;
		achName [n] = "Jump 200 Times In Total";
		n++;
		achName [n] = "Run 400 Meters";
		n++;
		achName [n] = "Collect 50 Gems In Single Run";
		n++;
		achName [n] = "Jump 500 Times In Total";
		n++;
		achName [n] = "Slide 600 Times Total";
		n++;
		achName [n] = "Jump 1000 Times In Total";
		n++;
		achName [n] = "Collect First 100 Gems";
		n++;
		achName [n] = "Make 1000 Score";
		n++;
		achName [n] = "Collect Your First 1000 Gems";
		n++;
		achName [n] = "Collect 200 Gems";
		n++;
		achName [n] = "Run 500 Meters";
		//Last One!

		n = 0;
		
		// With renew set, all keys are reset to "false", and sendAch grants nothing for the rest
		// of the session.
		if (renew) {
			createAch ();
		}
		show = false;
		if (!PlayerPrefs.HasKey ("ach0")) {
			//Create To Game
			createAch ();
		} else {
			getAch ();
		}


		if (Application.loadedLevel != 0) {
			if (PlayerPrefs.GetString ("ach0") == "false") {
				//first time play
				sendAch (0);
			}
		}

	}
	void getAch()
	{
		for (int b=0; b<=15; b++) {
			achStatus [b] = PlayerPrefs.GetString ("ach" + b.ToString ());
			// Parsing waits until the last key exists, so the per-key calls from createAch do not
			// parse keys that have not been written yet.
			if (PlayerPrefs.HasKey ("ach15")) {
				achBool [b] = bool.Parse (achStatus [b]);
			}
		}
	}

	void LateUpdate()
	{
		if (Application.loadedLevel != 0) {
			if (PlayerPrefs.GetString ("ach1") == "false" && runner.m_coinsCollected >= 40) {
				//Collect Your First 40 Gems
				sendAch (1);
			}
			
			if (PlayerPrefs.GetString ("ach2") == "false" && runner.m_distanceRun >= 200) {
				//Run 200 Meters
				sendAch (2);
			}

			// Score is taken as three times the distance: 167 meters gives 501 and earns this one,
			// and the 1000 score check below needs 334 meters.
			if (PlayerPrefs.GetString ("ach3") == "false" && runner.m_distanceRun*3 >= 500) {
				//Make 500 Score In Single Run
				sendAch (3);
			}
			
			if (PlayerPrefs.GetString ("ach4") == "false" && runner.jumping >= 50) {
				//Jump 50 Times In Total
				sendAch (4);
			}

			if (PlayerPrefs.GetString ("ach5") == "false" && runner.jumping >= 200) {
				//Jump 200 Times In Total
				sendAch (5);
			}
			
			if (PlayerPrefs.GetString ("ach6") == "false" && runner.m_distanceRun >= 400) {
				//Run 400 Meters
				sendAch (6);
			}

			if (PlayerPrefs.GetString ("ach7") == "false" && runner.m_coinsCollected >= 50) {
				//Collect 50 Gems In Single Run
				sendAch (7);
			}
			

			if (PlayerPrefs.GetString ("ach8") == "false" && runner.jumping >= 500) {
				//Jump 500 Times In Total
				sendAch (8);
			}
			
			if (PlayerPrefs.GetString ("ach9") == "false" && runner.sliding >= 600) {
				//Slide 600 Times Total
				sendAch (9);
			}
			
			if (PlayerPrefs.GetString ("ach10") == "false" && runner.jumping >= 1000) {
				//Jump 1000 Times In Total
				sendAch (10);
			}

			// Unlike the per-run checks, the gem totals here read the saved coins count rather
			// than the runner's current run.
			if (PlayerPrefs.GetString ("ach11") == "false" && PlayerPrefs.GetInt("coins") >= 100) {
				//Collect First 100 Gems
				sendAch (11);
			}

			
			if (PlayerPrefs.GetString ("ach12") == "false" && runner.m_distanceRun*3 >= 1000) {
				//Make 1000 Score
				sendAch (12);
			}
			
			if (PlayerPrefs.GetString ("ach13") == "false" && PlayerPrefs.GetInt("coins") >= 1000) {
				//Collect Your First 1000 Gems
				sendAch (13);
			}

			if (PlayerPrefs.GetString ("ach14") == "false" && runner.m_coinsCollected >= 200) {
				//Collect 200 Gems
				sendAch (14);
			}
			
			if (PlayerPrefs.GetString ("ach15") == "false" && runner.m_distanceRun >= 500) {
				//Run 500 Meters
				sendAch (15);
			}
			
		}
	}

	void createAch()
	{
		PlayerPrefs.SetInt ("jumping", 0);
		PlayerPrefs.SetInt ("sliding", 0);
		for (int b=0; b<=16; b++) {
			PlayerPrefs.SetString ("ach" + b.ToString (), "false");
			getAch ();
		}
	}
	void sendAch(int num)
	{
		if (!renew) {
			// Checking the stored string makes each award happen once, even though LateUpdate
			// keeps calling this while the threshold stays met.
			if (PlayerPrefs.GetString ("ach" + num.ToString ()) == "false") {
				PlayerPrefs.SetString ("ach" + num.ToString (), "true");
				getAch ();
				notyNum = num;
				show = true;
				sent = false;
				audio.Play ();
				noty.normal.textColor = Color.white;
			}
		}
	}

	void OnGUI()
	{
		if (debug) {
			show = true;
			// Debug mode keeps the popup up and freezes game time, and never calls removePop.
			Time.timeScale=0;
		}
		if (show) {
			GUI.Box(new Rect(Screen.width/2-(Screen.width/1.5f)/2, Screen.height-80, Screen.width/1.5f, 70), achName[notyNum], noty);
			if (!debug) 
			{
				removePop();
			}
		}
	}

	void removePop()
	{
		// Adds deltaTime on every OnGUI call while the popup is shown, then resets the sum so the
		// next popup starts from zero.
		shownTime += Time.deltaTime;
		if (shownTime >= 10) {
			shownTime = 0;
			show = false;
		}
	}
}
