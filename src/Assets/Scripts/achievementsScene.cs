/*
 * Shows a scrollable list of sixteen achievements, each drawn as a tick icon next to a name box
 * whose text colour depends on whether it is earned. Start fills the names and, when the "ach0"
 * PlayerPrefs key exists, calls getAch, which reads the "ach0" to "ach15" strings into achBool and
 * then calls getStatus to turn each flag into an icon and a colour. OnGUI draws every row by index
 * from these parallel 16-entry arrays on each GUI pass. On Escape it flips the "menuN" preference
 * and loads scene 0.
 */
using UnityEngine;

public class achievementsScene : MonoBehaviour 
{

	/// <summary>
	/// Kept as a field so the scroll position returned by BeginScrollView carries over from one
	/// OnGUI call to the next.
	/// </summary>
	private Vector2 scrollViewVector = Vector2.zero;
	//settings
	public Texture[] tickIcons;
	/// <summary>
	/// Per-achievement icon chosen by getStatus from tickIcons: entry 0 for not earned and entry 1
	/// for earned, so tickIcons needs at least two entries.
	/// </summary>
	private Texture[] tickIcon = new Texture[16];
	/// <summary>
	/// Raw PlayerPrefs strings, later parsed into achBool.
	/// </summary>
	private string[] achStatus = new string[16];
	public bool[] achBool = new bool[16];
	public string[] achName = new string[16];
	/// <summary>
	/// Row cursor used by OnGUI to walk the arrays.
	/// </summary>
	private int achNum;
	/// <summary>
	/// Used like tickIcons: entry 0 colours unearned names and entry 1 colours earned ones.
	/// </summary>
	public Color[] achStyles;
	private Color[] achStyle = new Color[16];
	public Font font;
	public Texture2D back;
	public Texture2D titleBg;
	// Use this for initialization
	void Start () {
		int n = 0;
		
		// These assignments overwrite whatever achName held from the Inspector, and indices 0 to
		// 15 line up with the "ach0" to "ach15" keys.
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
	
		// Without an "ach0" key nothing is loaded, so achBool keeps its values, tickIcon entries
		// stay null and achStyle entries keep the default Color with all channels zero.
		if (PlayerPrefs.HasKey ("ach0")) {
			getAch ();
		}
		
		
	}
	void getAch()
	{
		// b runs from 0 to 15 inclusive, one pass per achievement slot.
		for (int b=0; b<=15; b++) {
			achStatus [b] = PlayerPrefs.GetString ("ach" + b.ToString ());
			// Flags are parsed only when the last key "ach15" exists, so a partial set of keys
			// leaves achBool untouched. bool.Parse accepts only "True" or "False"
			// (case-insensitive) and throws on any other string.
			if (PlayerPrefs.HasKey ("ach15")) {
				achBool [b] = bool.Parse (achStatus [b]);
			}
		}
		// Runs after achBool is filled, because getStatus reads those flags.
		getStatus ();
	}
	void getStatus()
	{
		// Sixteen unrolled blocks, one per index 0 to 15. Each block picks entry 1 of tickIcons
		// and achStyles when the flag is true and entry 0 otherwise.
		int n = 0;
		
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n++;
		if (achBool[n]) {
			tickIcon [n] = tickIcons [1];
			achStyle [n] = achStyles[1];
		} else {
			tickIcon [n] = tickIcons [0];
			achStyle [n] = achStyles[0];
		}
		n=0;
		
	}

	
	void OnGUI()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		// Drawn first so that everything drawn later sits on top of the full-screen background.
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), back);
		
		
		// Escape sets "menuN" to 0 when it was 1 and to 1 for any other value, then loads scene 0.
		// changeMenu reads 1 as night and any other value as day.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			int menuId = PlayerPrefs.GetInt("menuN");
			if(menuId == 1){
				menuId = 0;
			}else{
				menuId = 1;
			}
			
			PlayerPrefs.SetInt("menuN",menuId);
			Application.LoadLevel(0);
		}
		// These changes edit the shared skin's box style, so they affect every later GUI.Box drawn
		// with that skin.
		GUI.skin.box.font = font;
		GUI.skin.box.wordWrap = true;
		// The visible area starts Screen.height/6.16 down and is Screen.height/1.194 tall. The
		// content is Screen.height*2.3 tall, so the list scrolls vertically.
		scrollViewVector = GUI.BeginScrollView(new Rect(0,Screen.height/6.16f,Screen.width,Screen.height/1.194f), scrollViewVector, new Rect(0, 0, Screen.width-20, Screen.height*2.3f));
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		// Rows start at y=10 and step down by size. On a 1260x1150 screen, size is 100, so rows
		// sit at 10, 110 and so on up to 1510 for row 15, ending at 1610 inside the 2645-pixel
		// content. Name boxes start at about x=201.3 and are 1000 wide, and icons are about 190.6
		// wide.
		float from = 10;
		float size = screenHeight/11.5f;
		float distance = screenWidth/6.26f;
		float size2 = screenWidth/1.26f;
		float size3 = screenHeight/11.5f;
		// Reset on each pass; otherwise the index would keep climbing across OnGUI calls and run
		// past the 16-entry arrays.
		achNum = 0;
		GUI.skin.box.normal.background = titleBg;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		// The text colour is set before each Box, so each row's name takes its own achStyle entry.
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		achNum++;
		from += size;
		// Row 15, the last one, which is why no increment follows it.
		GUI.DrawTexture (new Rect (5, from, screenWidth/6.61f, size3), tickIcon[achNum]);
		GUI.skin.box.normal.textColor = achStyle [achNum];
		GUI.Box(new Rect(distance,from,size2,size3), achName[achNum]);
		// Closes the scroll view opened above; BeginScrollView and EndScrollView must be called in
		// pairs.
		GUI.EndScrollView ();
	}
}
