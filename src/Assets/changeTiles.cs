/*
 * Drives the run's scenery cycle and its on-screen menus. Update counts play time and, each time
 * it passes changeTime, calls changeLocation. changeLocation alternates between a dungeon stretch
 * and the next themed location, and copies that set's prefabs into the csTempleRun component on
 * the same object. Update also notices when a dungeon stretch ends, then restores the fog colour
 * and slides away the map that checkTrigger opened through showMap. It also flips the hurdle flag
 * on a timer and handles Escape. OnGUI draws the tap-to-start, pause and game-over screens from
 * the pause and death flags.
 */
using UnityEngine;

[HideInInspector]
public class changeTiles : MonoBehaviour 
{
	public GUIStyle emptyStyle;
	public GUIStyle buttonStyle;
	public GUIStyle rightSkin;
	public GUIStyle boxSkin;
	public GUIStyle levelSkin;
	public GUIStyle xpSkin;
	public bool isPause;
	public bool isDead;
	public Texture isgoTx;
	public Font font;
	private float coins;
	private float meters;
	/// <summary>
	/// changeLocation reads each location array by index 0 to 9, so every array that can become
	/// currentObjects must hold at least ten prefabs.
	/// </summary>
	public GameObject[] HillObjects;
	public GameObject[] GrassObjects;
	public GameObject[] SnowObjects;
	public GameObject[] MudObjects;
	public GameObject[] WoodenObjects;
	public GameObject[] CartoonObjects;
	public GameObject[] DungeonObjects;
	public GameObject[] DungeonBObjects;

	public GameObject[] currentObjects;
	public GameObject snow;
	public GameObject levs;
	public GameObject rain;
	public GameObject lighting;

	public string T0 = "I-Tile";
	public string T1 = "I-Tile-Broken";
	public string T2 = "I-Tile-HalfBroken";
	public string T3 = "I-Tile-Jump";
	public string T4 = "I-Tile-Duck";
	public string T5 = "L-Tile";
	public string T6 = "I-Tile-Broken";
	public string T7 = "Archway";
	public string T8 = "Tree";
	public string T9 = "Stone";
	public string _______________ = "______________";
	
	public bool isGo = true;
	/// <summary>
	/// Seconds a themed location lasts, while dungeonTime is the length of a dungeon stretch.
	/// Update tells the two phases apart by comparing changeTime with dungeonTime, so the two
	/// values must differ.
	/// </summary>
	public int objectsTime = 60;
	private csTempleRun manager;
	private float currentTime;
	/// <summary>
	/// True means the next changeLocation call builds a dungeon stretch, and false means it
	/// advances to the next themed location. The flag flips on every call, so dungeon and themed
	/// stretches alternate.
	/// </summary>
	public bool createDungeon = true;
	private int changeTime;
	private bool tileChanged;
	/// <summary>
	/// Used only on the first dungeon stretch, which sets the location to Hills so that the
	/// following themed location is Snow.
	/// </summary>
	private bool firstTimeChange = true;
	public bool dungeonTimeStart;
	public int dungeonTime = 13;
	public Color FogColor;
	public enum objects
	{
		Hills = 1,
		Snow = 2,
		Grass = 3,
		Mud = 4,
		Wood = 5,
		Cartoon = 6,
		Dung2 = 7,
		Dung1 = 8	
	}

	public objects currentLocation;
	objects previousLocation;
	public GameObject map;
	/// <summary>
	/// Update indexes these from 1 to 7, matching the map numbers that checkTrigger passes to
	/// showMap; index 0 is never touched, so at least eight entries are needed.
	/// </summary>
	public GameObject[] markers;
	private int currentMap = 1;
	private Vector3 mapPos;
	private bool showMapTrue;
	private bool markerActive;


	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		// The starting local position is kept so that Update can slide its y value from there.
		mapPos = map.transform.localPosition;
		map.SetActive(false);

		manager = GetComponent<csTempleRun>();
		changeTime = objectsTime;
		currentTime = 0;
		currentLocation = objects.Hills;
		previousLocation = objects.Dung2;
		createDungeon = true;
		firstTimeChange = true;
		lighting.active = true;
		rain.active = true;
		levs.SetActive(false);
	}

	/// <summary>
	/// Picks the next tile set and pushes it to manager. With createDungeon false it advances the
	/// chain Hills, Snow, Grass, Mud, Wood, Cartoon, Dung2 and back to Hills, allowing 5 cells for
	/// objectsTime seconds. Otherwise it switches to DungeonObjects with 3 cells for dungeonTime
	/// and turns every effect off. From the start the calls give dungeon, Snow, dungeon, Grass,
	/// dungeon, Mud and so on.
	/// </summary>
	void changeLocation()
	{

		if (createDungeon == false)
		{
			createDungeon = true;
			changeTime = objectsTime;
			manager.m_maxCells = 5;
			if (currentLocation == objects.Hills)
			{
			currentLocation = objects.Snow;
			previousLocation = objects.Hills;
			currentObjects = SnowObjects;

			} else if (currentLocation == objects.Snow)
			{
				currentLocation = objects.Grass;
				previousLocation = objects.Snow;
				currentObjects = GrassObjects;

				lighting.active = true;
				rain.active = true;
				levs.SetActive(false);

			} else if (currentLocation == objects.Grass)
			{
				currentLocation = objects.Mud;
				previousLocation = objects.Grass;
				currentObjects = MudObjects;

			} else if (currentLocation == objects.Mud)
			{
				currentLocation = objects.Wood;
				previousLocation = objects.Mud;
				currentObjects = WoodenObjects;

			} else if (currentLocation == objects.Wood)
			{
				currentLocation = objects.Cartoon;
				previousLocation = objects.Wood;
				currentObjects = CartoonObjects;

			} else if (currentLocation == objects.Cartoon)
			{ 
				currentLocation = objects.Dung2; 
				previousLocation = objects.Cartoon;
				currentObjects = DungeonBObjects;

			} else if (currentLocation == objects.Dung2)
			{ 
				currentLocation = objects.Hills; 
				previousLocation = objects.Grass; 
				currentObjects = HillObjects;
			}

			// Snow only switches snow on, and the next dungeon stretch turns it off again. Cartoon
			// turns rain and lighting on, Dung2 clears every effect, and Hills, Mud and Wood show
			// levs.
			if (currentLocation == objects.Snow)
			{
				snow.active = true; 

			} else if (currentLocation == objects.Cartoon) 
			{ 
				rain.active = true; 
				lighting.active = true;

			} else if (currentLocation == objects.Dung2)
			{ 
				levs.SetActive(false); 
				snow.active = false; 
				rain.active = false;
				lighting.active = false;

			} else if (currentLocation != objects.Grass) levs.SetActive(true);

		} else {

			manager.m_maxCells = 3;
			changeTime = dungeonTime;

			snow.active = false; 
			levs.SetActive(false); 
			rain.active = false;
			lighting.active = false;
	

			createDungeon = false;
			currentObjects = DungeonObjects;
			if (firstTimeChange == true){
				previousLocation = objects.Dung2;
				currentLocation = objects.Hills;
				firstTimeChange = false;
			}
		}
			
			// Bridge tiles reuse the ground tile prefabs. Slot 4 serves as both the broken tile
			// and the bridge-to-stone tile, slot 8 fills all four rock slots, and slot 9 fills
			// both ruins and the column.
			manager.m_ITile = currentObjects[0];
			manager.m_ITile_ObstacleJump = currentObjects[1];
			manager.m_ITile_ObstacleDuck = currentObjects[2];
			manager.m_ITileBrokenHalf = currentObjects[3];
			manager.m_ITileBroken = currentObjects[4];
			manager.m_LTile = currentObjects[5];

			manager.m_Bridge_ITile = currentObjects[0];
			manager.m_Bridge_ITile_ObstacleJump = currentObjects[1];
			manager.m_Bridge_ITile_ObstacleDuck = currentObjects[2];
			manager.m_Bridge_ITileBrokenHalf = currentObjects[3];
			manager.m_Bridge_ITileBroken = currentObjects[4];
			manager.m_Bridge_LTile = currentObjects[5];

			manager.m_Bridge2Stone_ITile = currentObjects[4];

			manager.m_Arch = currentObjects[6];

			manager.m_Tree = currentObjects[7];
			manager.m_Rock1 = currentObjects[8];
			manager.m_Rock2 = currentObjects[8];
			manager.m_Rock3 = currentObjects[8];
			manager.m_Rock4 = currentObjects[8];

			manager.m_Ruin1 = currentObjects[9];
			manager.m_Ruin2 = currentObjects[9];
			manager.m_Column = currentObjects[9];
	}

	void Update()
	{

		if (isDead) { 
			// After death the shown XP value closes about three times deltaTime of the remaining
			// gap each frame, so the number counts toward the stored value instead of jumping.
			xppoints = Mathf.Lerp (xppoints, PlayerPrefs.GetFloat ("xpPoints"), Time.deltaTime * 3);
			xpLevel = PlayerPrefs.GetInt ("xpLevel");
		}

		if (!isDead){
		gemsGUI.currentValue = manager.m_coinsCollected.ToString();
		runGUI.currentValue = manager.m_distanceRun.ToString();
		}

	
		// changeTime equals dungeonTime only during a dungeon stretch. On the first frame after
		// leaving one, fog and camera background go back to FogColor, the map is told to hide, and
		// markers are reset for the next showing.
		if (changeTime == dungeonTime)
		{
			if (dungeonTimeStart == false){dungeonTimeStart = true;}
		} else {
			if (dungeonTimeStart == true) 
			{
				dungeonTimeStart = false;
				RenderSettings.fogColor = FogColor;
				GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor = FogColor;

				showMap(false, currentMap);
				markerActive = false;
			}
		}

		// Both timers stop while paused or dead, so the hurdle check below cannot fire without new
		// time.
		if (!isPause && !isDead){
		currentTime += Time.deltaTime;

			cHurdleTime += Time.deltaTime;
		}

			// hurdle flips every hurdleTime seconds of play; with the default 5 it is true for 5
			// seconds, then false for 5.
			if (cHurdleTime > hurdleTime) 
			{ 
				cHurdleTime = 0;
				if (hurdle == true){
					hurdle = false;
				} else {
					hurdle = true;
				}
			}

		// Changes happen only in the scene named gamePlay. currentTime restarts at zero after each
		// change, so with the defaults a themed stretch lasts just over 60 seconds and a dungeon
		// just over 13.
		if (currentTime > changeTime && !tileChanged && Application.loadedLevelName== "gamePlay"){changeLocation(); tileChanged = true; currentTime = 0; tileChanged = false;}
		
		
		if (showMapTrue)
		{
			if (!map.active){map.SetActive(true);}
			// A fixed factor of 0.01 closes 1% of the gap per frame, so the slide toward y 0.18
			// runs faster at higher frame rates.
			mapPos.y = Mathf.Lerp(mapPos.y, 0.18f, 0.01f);
			map.transform.localPosition = mapPos;
			
			// Markers are set once per showing: all seven are hidden and only the current map's
			// one is shown, until the end of a dungeon clears markerActive.
			if (!markerActive)
			{
				markerActive = true;
				for(int i =1;i<8;i++)
				{
					markers[i].active = false;
				}
				markers[currentMap].active = true;
			}
		} else {
			mapPos.y = Mathf.Lerp(mapPos.y, 0.85f, 0.01f);
			map.transform.localPosition = mapPos;
			// The map is switched off once it is nearly back at 0.85, past 0.83.
			if (mapPos.y >0.83f){map.SetActive(false);}
		}

		// Escape toggles pause. Resuming restores normal time here, while pausing relies on OnGUI
		// to set timeScale to 0.
		if(Input.GetKeyUp(KeyCode.Escape) && !isDead){
			if (isPause){
				isPause = false;
				Time.timeScale = 1;
			} else { isPause = true;}
		}
	}
	
	public GameObject endgame;
	/// <summary>
	/// checkTrigger calls this with true and a map number from 1 to 7, and Update calls it with
	/// false; Update does the actual showing and hiding.
	/// </summary>
	public void showMap(bool status, int currentM){showMapTrue = status;	currentMap = currentM;}
	public 	CountingGUI gemsGUI;
	public 	CountingGUI runGUI;
	bool gameOverAds;
	bool gamePauseAds;
	bool xpCall;
	int xpLevel;
	float xppoints;
	public bool cheatButton;

	float cHurdleTime;
	public bool hurdle;
	public int hurdleTime = 5;

	[HideInInspector]
	public GameObject player1;
	[HideInInspector]
	public GameObject player2;

	public GameObject ragdoll1;
	public GameObject ragdoll2;

	void OnGUI()
	{
		float runW = Screen.width;
		float runH = Screen.height;
		
		
		if (cheatButton)
		{
			manager.isCheat = true;
		} else {
			manager.isCheat = false;
		}

		GUI.skin.label.font = font;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// The start screen freezes time and covers the screen with an invisible button that
		// resumes at normal speed on any tap. Resume in the pause menu sets isGo false, so play
		// restarts through this screen.
		if (isGo == false && !isPause)
		{
			Time.timeScale = 0;
			GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height), isgoTx);
			if (GUI.Button (new Rect (0,0,Screen.width, Screen.height), "",emptyStyle))
			{
				isGo = true;
				Time.timeScale = 1;
			}
			GUI.Label(new Rect(Screen.width/2 - 150, Screen.height/2, 300,50), "Tap To Start");
		} 
		
		if (isPause)
		{
			// gamePauseAds limits the interstitial to one per pause, and it is cleared once the
			// pause ends.
			if(!gamePauseAds){gamePauseAds = true; AdMediator.showInterstitial();}
			if(gemsGUI.showLogo){gemsGUI.showLogo = false;  runGUI.showLogo = false;}
			Time.timeScale = 0;
			GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height), isgoTx);
			GUI.Label(new Rect(Screen.width/2 - 150, Screen.height/2 - 150, 300,50), "Game Paused");
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-100,200,50),"Resume", buttonStyle))
			{ isPause = false; isGo = false; Time.timeScale = 1;}
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-40,200,50),"Restart", buttonStyle))
			{ isPause = false; Time.timeScale = 1; Application.LoadLevel(Application.loadedLevel);}
			// Flips the stored menuN before loading scene 0: 1 becomes 0, and any other value
			// becomes 1.
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+20,200,50),"Main Menu", buttonStyle))
			{ isPause = false; Time.timeScale = 1; int menuN = PlayerPrefs.GetInt("menuN"); if (menuN == 1)menuN =0;else menuN =1; PlayerPrefs.SetInt("menuN", menuN);Application.LoadLevel(0); }

		} else if(isPause == false && gamePauseAds == true){gamePauseAds= false;}
			
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		if (isDead)
		{
			// Each death step runs once: xp is awarded, one interstitial is shown, and the endgame
			// object is activated while all cells are destroyed, guarded by endgame being
			// inactive.
			if (!xpCall){xpCall = true; gameObject.GetComponent<xpPoints>().setXp(); }
			if (!gameOverAds){gameOverAds = true;   AdMediator.showInterstitial(); }
			if (endgame.active == false) { endgame.SetActive(true); manager.DestroyAllCells();}
			if (gemsGUI.showLogo){gemsGUI.showLogo = false;  runGUI.showLogo = false;}


			// Rects are fractions of the screen size. On a 1280 by 720 screen this box starts near
			// x 160, y 103 and is about 776 wide.
			GUI.Box(new Rect(runW/(7.98f),runH/(7), runW/1.65f,runH/19), "XP Level: " + xpLevel.ToString(),levelSkin);	
			GUI.Box(new Rect(runW/(7.98f),runH/(5), runW/1.65f,runH/19), "XP Points: " + Mathf.RoundToInt(xppoints).ToString() + "%", xpSkin);	
			
			GUI.Box(new Rect(runW/(8.02f),runH/(3.96f), runW/1.64f,runH/12.38f),"Distance:",boxSkin);	
			GUI.Box(new Rect(runW/(8.02f),runH/(2.94f), runW/1.64f,runH/12.38f),"Gems:",boxSkin);	
			GUI.Box(new Rect(runW/(8.02f),runH/(2.34f), runW/1.64f,runH/12.38f), "Best Distance:",boxSkin);	
			GUI.Box(new Rect(runW/(8.02f),runH/(1.95f), runW/1.64f,runH/12.38f), "Total Gems:",boxSkin);	
			
			GUI.Label(new Rect(runW/(8.02f),runH/(3.96f), runW/1.64f,runH/12.38f),manager.m_distanceRunBest.ToString(),rightSkin);	
			GUI.Label(new Rect(runW/(8.02f),runH/(2.94f), runW/1.64f,runH/12.38f),manager.m_coinsCollected.ToString(),rightSkin);	
			GUI.Label(new Rect(runW/(8.02f),runH/(2.34f), runW/1.64f,runH/12.38f), PlayerPrefs.GetInt("bestDistance").ToString(),rightSkin);	
			GUI.Label(new Rect(runW/(8.02f),runH/(1.95f), runW/1.64f,runH/12.38f), PlayerPrefs.GetInt("coins").ToString(),rightSkin);	

			// The game-over buttons are invisible and drawn with emptyStyle. Each one resets
			// stored xpPoints to 0 once it has reached 100 or more.
			if(GUI.Button(new Rect(runW/(8.29f),runH/(1.63f), runW/(2.49f),  runH/(10.43f)), "",emptyStyle))
			{
				Application.LoadLevel(Application.loadedLevel); if(PlayerPrefs.GetFloat("xpPoints") >= 100){PlayerPrefs.SetFloat("xpPoints", 0);}
			}

			if(GUI.Button(new Rect(runW/1.96f,runH/1.36f, runW/(2.84f),  runH/(10.43f)), "",emptyStyle))
			{
				AdMediator.showInterstitial();if(PlayerPrefs.GetFloat("xpPoints") >= 100){PlayerPrefs.SetFloat("xpPoints", 0);}
			}

			if(GUI.Button(new Rect(runW/1.88f,runH/1.63f, runW/(2.84f),  runH/(10.43f)), "",emptyStyle))
			{
				Application.LoadLevel(3); if(PlayerPrefs.GetFloat("xpPoints") >= 100){PlayerPrefs.SetFloat("xpPoints", 0);}
			}

			if(GUI.Button(new Rect(runW/(4.01f),runH/(1.17f),runW/(1.9f),  runH/(10.43f)), "",emptyStyle))
			{ 

				int menuN = PlayerPrefs.GetInt("menuN"); if (menuN == 1)menuN =0;else menuN =1; 
				PlayerPrefs.SetInt("menuN", menuN);Application.LoadLevel(0);if(PlayerPrefs.GetFloat("xpPoints") >= 100){PlayerPrefs.SetFloat("xpPoints", 0);}
			}
		} else if (!isDead) { 
			if (gameOverAds){gameOverAds = false;}
		}
		// While running and not paused, the gem and distance counters show their logos, except
		// after death.
		if (isGo == true && !isPause){
			if (!gemsGUI.showLogo){gemsGUI.showLogo = true;  runGUI.showLogo = true;}
			if (isDead){if (gemsGUI.showLogo){gemsGUI.showLogo = false;  runGUI.showLogo = false;}}
		}

	}

	/// <summary>
	/// An interstitial is shown each time the application resumes from pause.
	/// </summary>
	void OnApplicationPause(bool paused) {
		Debug.Log("OnApplicationPause");
		if (!paused) { AdMediator.showInterstitial(); }
	}
}
