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
		Rect window = new Rect((w/5.50f),(h/3.79f),(w/1.56f),(h/4.35f));

		
		if(GUI.Button(new Rect(w/3.16f,h/4.63f,w/2.77f,h/10.11f),string.Empty,emptyStyle)){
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
			window = GUI.Window(0,window,this.window,string.Empty,windowStyle);
		}	
	}
	
	void loading(string level){
		Application.LoadLevel(level);
		player.playSound ("button");
	}
	
	void window (int winID){
		
		float w = Screen.width;
		float h = Screen.height;		
		
		Rect window = new Rect((w/5.50f),(h/3.79f),(w/1.56f),(h/4.35f));
		
		float left =window.width/2;
		float up =window.height/3;
		float x =window.width/2-(left/2);
		float y =window.height/2-(up/2);
		
		float left2=window.width/2;
		float up2=window.height/3.5f;
		float x2 = 2f;
		float y2=window.height-(up2)-2f;
		
		float left3=window.width/2;
		float up3=window.height/3.5f;
		float x3 = window.width-(left3)-2f;
		float y3=window.height-(up3)-2f;
		
		
		if(GUI.Button(new Rect(x,y,left,up),string.Empty,emptyStyle)){
		
			AdMediator.showInterstitial ();
			
		}
		
		if(GUI.Button(new Rect(x2,y2,left2,up2),string.Empty,emptyStyle)){
			Application.Quit();
		}
	
		if(GUI.Button(new Rect(x3,y3,left3,up3),string.Empty,emptyStyle)){
			showWindow=false;
		}
	}
}
