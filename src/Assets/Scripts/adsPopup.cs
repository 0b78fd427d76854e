/*
 * Fetches a small text file from a server folder. When the file announces a popup whose id differs
 * from the one last dismissed, it downloads that popup's image and shows it in a centered window.
 * The getting coroutine fills the popup fields and sets imgDone, which OnGUI waits on. Every way
 * of closing stores the popup id under adID, so the same popup is not shown again. PopupActive is
 * static, so other scripts can see whether a popup is open.
 */
using UnityEngine;
using System.Collections;

public class adsPopup : MonoBehaviour {

	//Internal works for android only
	#region Vars

	public string serverFolderName = string.Empty;
	string adsURL = "http://ads.example/motobikeracing/popup.txt";
	string appURL = "market://details?id=";
	string urlType= string.Empty;
	string imgURL = "http://ads.example/motobikeracing/";

	public GUISkin skin;
	bool adStatus;
	int popupID;
	string appBundle;
	string imgName;
	Texture2D image;
	bool imgDone;
	public GUIStyle exitStyle;
	public GUIStyle emptyStyle;
	Rect windowRect;
	int disableID;
	AudioPlayer audioPlayer;
	#endregion
	// Use this for initialization

	public static bool PopupActive=false;
	#region Main
	void Start ()
	{
		// Both URLs are rebuilt from serverFolderName here, replacing the field defaults.
		adsURL = "http://www.ads.example/" + serverFolderName +"/popup.txt";
		imgURL = "http://www.ads.example/" + serverFolderName +"/" + imgName;
		if (audioPlayer == null) {			
			audioPlayer =  GameObject.Find ("AudioPlayer").GetComponent<AudioPlayer> ();
		}
		// Both branches start the same download; the first only seeds adID with 0 beforehand.
		if (!PlayerPrefs.HasKey ("adID")) {
			PlayerPrefs.SetInt("adID",0);
			disableID = PlayerPrefs.GetInt("adID");
			StartCoroutine ("getting");
		} else {
			disableID = PlayerPrefs.GetInt("adID");
			StartCoroutine ("getting");
		}
		imgDone = false;
		image = new Texture2D(200,200,TextureFormat.ARGB32, false);
	}
	
	IEnumerator getting()
	{
		WWW www = new WWW (adsURL);
		yield return www;
		if (www.isDone) {
			if(!string.IsNullOrEmpty(www.error))
			{
				print ("URL Not Found \nPossibly No Internet Connectivity!");
				yield break;
			}
			string getText = www.text;
			// Expected lines are the status flag, the popup id, the image name, the app bundle or
			// web address, and "internal" or "external"; status is read only when there are at
			// least two lines, otherwise it stays false.
			string[] lines = getText.Split ('\n');
			if(lines.Length > 1){
				adStatus = bool.Parse(lines[0]);
			}
			
			if (adStatus) {
				popupID = int.Parse (lines [1]);
				if (popupID != disableID) 
				{
					imgName = lines [2];
					appBundle = lines [3];
					urlType = lines [4];
					
					WWW img = new WWW(imgURL+imgName);
					yield return img;
					if (img.isDone) 
					{
						PopupActive = true;
						imgDone = true;
						img.LoadImageIntoTexture (image);					
					}
				}
			}
		}
	}
	
	
	#endregion
	
	#region Gui

	void OnGUI()
	{
		if (Input.GetKeyUp (KeyCode.Escape) && PopupActive) {

			PlayerPrefs.SetInt ("adID",popupID);
			adStatus = false;
			imgDone = false;
			PopupActive = false;
			audioPlayer.playSound ("button");
		}

		// The window is two thirds of the screen and centered: on a 1200x720 screen it is 800x480
		// at (200, 120).
		windowRect = new Rect (Screen.width / 2 - (Screen.width / 1.5f / 2), Screen.height / 2 - (Screen.height / 1.5f / 2), Screen.width / 1.5f, Screen.height / 1.5f);
		if (imgDone) {			
			windowRect = GUI.Window(0,windowRect,dataWindow,"",emptyStyle);
		}
	}
	
	// Make the contents of the window
	void dataWindow(int windowID)
	{


		#region ResizeImage

		GUI.DrawTexture (new Rect (0,0,windowRect.width,windowRect.height),image);

		
		// The close button sits in the top-right 40x40 corner of the image.
		if(GUI.Button (new Rect(windowRect.width-40,0,40,40),"",exitStyle)){
			PlayerPrefs.SetInt ("adID",popupID);
			adStatus = false;
			imgDone = false;
			PopupActive = false;
			audioPlayer.playSound("button");
		}
		
		
		
		if(GUI.Button (new Rect(0,0,windowRect.width,windowRect.height),"",emptyStyle))
		{
			audioPlayer.playSound("button");
			adStatus = false;
			imgDone = false;
			PopupActive = false;
			PlayerPrefs.SetInt ("adID",popupID);
			#region OpenMarketOrWeb
			
			string URL = string.Empty;
			if(urlType == "internal"){
				// Internal targets open the store page built from the bundle id; external ones
				// open only if they are absolute http or https addresses.
				URL = appURL + appBundle;
				Application.OpenURL(URL);
			}else if (urlType == "external"){
				URL = appBundle;
				if (IsWebUrl(URL)) {
					Application.OpenURL(URL);
				}
			}

			#endregion
		}
		
		
		#endregion
	}

	private static bool IsWebUrl(string url)
	{
		System.Uri uri;
		return System.Uri.TryCreate(url, System.UriKind.Absolute, out uri)
			&& (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
	}
	#endregion
}
