/*
 * Draws the main menu with invisible buttons sized as fractions of the screen. Play and missions
 * load their scenes and raise a loading overlay, another button shows an interstitial, and Escape
 * toggles an exit window with show-ad, quit and close buttons. Start sets up the Admob banner and
 * interstitial only while timeSinceStart reports under seven seconds.
 */
using UnityEngine;
using NewAdmob;

public class mainMenu : MonoBehaviour {
	public GUIStyle emptyStyle;
	public GUIStyle showStyle;
	public GUIStyle windowStyle;
	public AudioPlayer player;
	public float x;
	public float y;
	public float w;
	public float h;
	private bool asyncStart=false;
	public Texture loadingTexture;
	public Texture transparentTexture;
	private bool showWindow;
	
	private bool exitAds=false;

	private string[] data;
	string chartboostZenmenoAK = "YOUR_CHARTBOOST_APP_ID";
	string chartboostZenmenoAS = "YOUR_CHARTBOOST_APP_SIGNATURE";
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale=1;
		if(GameObject.Find("AudioPlayer")!= null){

			player=GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
		}

		// SinceTime is Time.time as last recorded by timeSinceStart, so returning to this menu
		// later in a session skips ad setup.
		if( timeSinceStart.SinceTime < 7f)
		{
			Admob.BannerStart("YOUR_ADMOB_BANNER_AD_UNIT_ID");
			Admob.InterstitialStart("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
		}else if(Admob.Interstitial.IsLoaded())
		{
		}
	}
		void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			if(showWindow == false){
				showWindow = true;
			}else{
				showWindow = false;
			}
		}
	}
	
	void OnGUI () {
		float w = Screen.width;
		float h = Screen.height;
		// exitWindow uses the same rectangle. For example, on a 1920x1080 screen it is about 349,
		// 285, 1231, 248.
		Rect window = new Rect((w/5.50f),(h/3.79f),(w/1.56f),(h/4.35f));

		
		if(GUI.Button(new Rect(w/3.16f,h/4.63f,w/2.77f,h/10.11f),string.Empty,emptyStyle)){
			// Setting asyncStart makes this and later OnGUI passes draw the full-screen overlay
			// and the centered loading texture.
			loading ("gamePlay");
		
			asyncStart=true;
		}
		
		if(GUI.Button(new Rect(w/3.16f,h/3.11f,w/2.77f,h/10.11f),string.Empty,emptyStyle)){
			
			AdMediator.showInterstitial ();
			
		}
		
		if(GUI.Button(new Rect(w/3.16f,h/2.38f,w/2.77f,h/10.11f),string.Empty,emptyStyle)){
			loading ("missions");
			asyncStart=true;
		}
		
		if(asyncStart==true){
		GUI.DrawTexture(new Rect(0,0,w,h),transparentTexture);
		GUI.DrawTexture(new Rect ((w/2)-(loadingTexture.width/2),(h/2)-(loadingTexture.height/2),loadingTexture.width,loadingTexture.height),loadingTexture);
		}
		
		if(showWindow){
			window = GUI.Window(0,window,exitWindow,string.Empty,windowStyle);
		}	
	}
	
	void loading(string level){
		Application.LoadLevel(level);
		player.playSound ("button");
	}
	
	void exitWindow (int winID){
		
		float w = Screen.width;
		float h = Screen.height;		
		
		Rect window = new Rect((w/5.50f),(h/3.79f),(w/1.56f),(h/4.35f));
		
		// Button rects here are relative to the window: a centered middle button, plus quit and
		// close buttons in the bottom-left and bottom-right corners with a 2-pixel margin.
		float width =window.width/2;
		float height =window.height/3;
		float x =window.width/2-(width/2);
		float y =window.height/2-(height/2);
		
		float width2=window.width/2;
		float height2=window.height/3.5f;
		float x2 = 2f;
		float y2=window.height-(height2)-2f;
		
		float width3=window.width/2;
		float height3=window.height/3.5f;
		float x3 = window.width-(width3)-2f;
		float y3=window.height-(height3)-2f;
		
		
		if(GUI.Button(new Rect(x,y,width,height),string.Empty,emptyStyle)){
		
			AdMediator.showInterstitial ();
			
		}
		
		if(GUI.Button(new Rect(x2,y2,width2,height2),string.Empty,emptyStyle)){
			Application.Quit();
		}
	
		if(GUI.Button(new Rect(x3,y3,width3,height3),string.Empty,emptyStyle)){
			showWindow=false;
		}
	}
}
