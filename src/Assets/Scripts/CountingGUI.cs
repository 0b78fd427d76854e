/*
 * Shows an icon with a text value under it near a screen edge or corner. Update picks the icon
 * texture each frame, either animated or still. OnGUI draws it with currentValue, which other code
 * sets because it is hidden from the Inspector.
 */
using UnityEngine;


public class CountingGUI : MonoBehaviour
{
	public enum positions { Left_100, Right_100, TopRight, TopLeft, BottomRight, BottomLeft };
	public positions Positions = positions.Right_100;
	public bool showLogo = true;
	public Texture[] textures;

	public Vector2 size = new Vector2 (60f, 60f);
	public Vector2 offset = new Vector2 (0f, 0f);
	public bool isAinmate = true;
	public float framesPerSecond = 5f;
	[HideInInspector]public string currentValue = string.Empty;

	public GUIStyle emptyStyle;
	public GUIStyle UiBox;
	public GUIStyle IntBox;
	private Texture currentTexture;



	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The frame index wraps twice because rounding can reach the array length: at Time.time
		// 3.14, 5 frames per second and 4 textures, 15.7 % 4 is 3.7, which rounds to 4 and wraps
		// back to 0.
		if (isAinmate) {
			float index = (Time.time * framesPerSecond);
			index = index % textures.Length;
			currentTexture = textures [Mathf.RoundToInt (index) % textures.Length];
		} else {
			// Still mode always shows the second texture, so the array needs at least two entries.
			currentTexture = textures [1];
		}
	}

	void OnGUI ()
	{
		if (showLogo) {
			// Each layout keeps a 10-pixel margin and puts a half-height value box just under the
			// icon; any value not matched here, BottomRight and BottomLeft included, uses the left
			// layout.
			if (Positions == positions.Right_100) {
				GUI.Box (new Rect (Screen.width - size.x + offset.x - 10f, 80f + offset.y, size.x, size.y), currentTexture, UiBox);
				GUI.Box (new Rect (Screen.width - size.x + offset.x - 10f, size.y + 80f + offset.y, size.x, size.y / 2f), currentValue, IntBox);
			} else if (Positions == positions.TopRight) {
				GUI.Box (new Rect (Screen.width - size.x + offset.x - 10f, 10f + offset.y, size.x, size.y), currentTexture, UiBox);
				GUI.Box (new Rect (Screen.width - size.x + offset.x - 10f, size.y + offset.y + 10f, size.x, size.y / 2f), currentValue, IntBox);
			} else if (Positions == positions.TopLeft) {
				GUI.Box (new Rect (10f + offset.x, 10f + offset.y, size.x, size.y), currentTexture, UiBox);
				GUI.Box (new Rect (10f + offset.x, size.y + offset.y + 10f, size.x, size.y / 2f), currentValue, IntBox);
			} else {
				//Left
				GUI.Box (new Rect (10f + offset.x, 80f + offset.y, size.x, size.y), currentTexture, UiBox);
				GUI.Box (new Rect (10f + offset.x, size.y + 80f + offset.y, size.x, size.y / 2f), currentValue, IntBox);
			}
		}



	}
}
