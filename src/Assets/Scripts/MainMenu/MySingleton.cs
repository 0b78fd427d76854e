/*
 * Keeps one instance alive across scene loads: Awake destroys any later duplicate's GameObject,
 * and Instance returns the survivor.
 */
using UnityEngine;

public class MySingleton : MonoBehaviour {

	void Awake() {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	private static MySingleton instance = null ;
	public static MySingleton Instance {
		get {
			return instance;
		}
	}
}
