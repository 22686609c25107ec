/*
 * Keeps a single object alive through the menu scenes and removes it when a gameplay or controls
 * scene loads. Awake destroys any later copy and marks the first one DontDestroyOnLoad.
 * OnLevelWasLoaded compares the new scene's name with a fixed list and destroys the surviving
 * object on a match.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour {
	
	private static MyUnitySingleton instance = null;
	
	public static MyUnitySingleton Instance {
		get {
			return instance;
		}
	}
	
	/// <summary>
	/// When a loaded scene holds another copy, that copy sees an existing instance, destroys itself
	/// and returns before DontDestroyOnLoad, so the original stays the only one.
	/// </summary>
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

	/// <summary>
	/// Runs after each scene load while the object persists; scene names not listed below leave it
	/// alive.
	/// </summary>
	void OnLevelWasLoaded() {
		// The list holds 36 names: ten S1 levels, five each for S2 to S5, five E levels and
		// Controls. Matching is exact and case-sensitive, so a renamed scene no longer removes the
		// object. After the destroy, the static field still points at the destroyed object, but
		// Unity's equality treats it as null, so a copy in a later scene can become the new
		// instance.
		if(Application.loadedLevelName == "S1Level1") {
			Destroy(this.gameObject);
		}											
		if(Application.loadedLevelName == "S1Level2") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level3") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level4") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level5") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level6") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level7") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level8") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level9") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S1Level10") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S2Level1") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S2Level2") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S2Level3") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S2Level4") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S2Level5") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S3Level1") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S3Level2") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S3Level3") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S3Level4") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S3Level5") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S4Level1") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S4Level2") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S4Level3") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S4Level4") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S4Level5") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S5Level1") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S5Level2") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S5Level3") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S5Level4") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "S5Level5") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "ELevel1") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "ELevel2") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "ELevel3") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "ELevel4") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "ELevel5") {
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "Controls") {
			Destroy(this.gameObject);
		}
	}
}
