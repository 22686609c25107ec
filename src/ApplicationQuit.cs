/*
 * Keeps one object alive across scene loads that quits the application when Escape is pressed; any
 * later copy destroys itself in Awake, so only the first survives.
 */
using UnityEngine;

public class ApplicationQuit : MonoBehaviour {

	private static ApplicationQuit instance = null;
	
	public static ApplicationQuit Instance {
		get {
			return instance;
		}
	}
	
	void Awake() {
		if(instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		}
		else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	void CheckQuit() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}

	void Update() {
		CheckQuit();
	}
}
