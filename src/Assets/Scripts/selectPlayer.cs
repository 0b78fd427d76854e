/*
 * Lets the player choose between two characters by sliding them along x. A swipe over 100 pixels,
 * an arrow key or an on-screen arrow toggles currentPlayer and sets change, and Update then eases
 * the chosen model toward x 0 and the other toward -15. The select button saves the choice to
 * PlayerPrefs under "player". Both the select button and Escape flip menuN before loading scene 0.
 */
using UnityEngine;

public class selectPlayer : MonoBehaviour {

	public Rect bt1;
	public Rect bt2;
	public Rect bt3;
	public Rect bt4;
	public GUIStyle emptyStyle;
	public GUIStyle showStyle;
	public GUIStyle selectButton;
	public GUIStyle movingLeft;
	public GUIStyle movingRight;
	public GameObject player1;
	public GameObject player2;
	public Vector3 player1V;
	public Vector3 player2V;
	public Vector2 startTouchPos;
	public int currentPlayer;
	public bool change;
	// Use this for initialization
	void Start () {
		
		currentPlayer=1;
		
		
		
		change=true;
		
		// Only player2 starts off to the side at -13; player1V.x keeps its Inspector value, and
		// both vectors copy their model's y and z.
		player2V.x=-13;
		
		player1V.y=player1.transform.position.y;
		
		player1V.z=player1.transform.position.z;
		
		player2V.y=player2.transform.position.y;
		
		player2V.z=player2.transform.position.z;
		
		player2.transform.position=player2V;
		
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				startTouchPos=touch.position;
			}
			if (touch.phase == TouchPhase.Ended) {
				
				// Either swipe direction toggles the same way, since there are only two players.
				if(touch.position.x >startTouchPos.x+100){
					if(currentPlayer == 1){
						currentPlayer=2;
					}else{
						currentPlayer=1;
					}
					change = true;
				}
				if(touch.position.x < startTouchPos.x-100){
					if(currentPlayer == 1){
						currentPlayer=2;
					}else{
						currentPlayer=1;
					}
					change = true;
				}
					
			}
		}
		
		
		if(Input.GetKeyUp(KeyCode.RightArrow)||Input.GetKeyUp(KeyCode.LeftArrow)){

			if(currentPlayer == 1){
				currentPlayer=2;
			}else{
				currentPlayer=1;
			}
			change = true;
		}
		if(currentPlayer == 1){
			if(change == true){
				
				// A Lerp factor of deltaTime*5 covers about a twelfth of the remaining gap per
				// frame at 60 fps.
				player1V.x=Mathf.Lerp(player1V.x,0,Time.deltaTime*5);
				player2V.x=Mathf.Lerp(player2V.x,-15,Time.deltaTime*5);
				
				player1.transform.position=player1V;
				player2.transform.position=player2V;
				
				// Passing 0 snaps both models to their exact targets and clears change, which ends
				// the animation.
				if(player1V.x > 0){
					player1V.x=0;
					player2V.x=-15;
					change=false;
				}
			}
		}else if(currentPlayer == 2){
			if(change == true){
				
				player1V.x=Mathf.Lerp(player1V.x,-15,Time.deltaTime*5);
				player2V.x=Mathf.Lerp(player2V.x,0,Time.deltaTime*5);
				
				player1.transform.position=player1V;
				player2.transform.position=player2V;
				
				if(player2V.x > 0){	
					player1V.x=-15;
					player2V.x=0;
					change=false;
				}
			}	
		}
		
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// menuN flips between 0 and 1 on each exit; a missing key reads as 0 and becomes 1.
			int menuN=PlayerPrefs.GetInt("menuN");
			if(menuN == 1){
				menuN=0;	
			}else{
				menuN=1;
			}
			PlayerPrefs.SetInt("menuN",menuN);
			Application.LoadLevel(0);
		}
	}
	void OnGUI(){
		
		float w = Screen.width;
		float h = Screen.height;
		
		// The button sits at a quarter of the width and five sixths of the height. For example,
		// 800x480 gives 200, 400, 400, 68.
		if(GUI.Button(new Rect(w/4,h/1.2f,w/2,h/7),string.Empty,selectButton)){
			
			if(currentPlayer == 1){
				PlayerPrefs.SetInt("player",1);
			}else{
				PlayerPrefs.SetInt("player",2);
			}
			
			int menuN=PlayerPrefs.GetInt("menuN");
			if(menuN == 1){
				menuN=0;	
			}else{
				menuN=1;
			}
			PlayerPrefs.SetInt("menuN",menuN);
			Application.LoadLevel(0);
		}
		
		if(GUI.Button(new Rect(w/10,h/3,w/8,h/8),string.Empty,movingLeft)){
				if(currentPlayer == 1){
				currentPlayer=2;
			}else{
				currentPlayer=1;
			}
			change = true;
		}
		if(GUI.Button(new Rect(w/1.3f,h/3,w/8,h/8),string.Empty,movingRight)){
			if(currentPlayer == 1){
				currentPlayer=2;
			}else{
				currentPlayer=1;
			}
			change = true;
		}

	}
}
