/*
 * Drives the extra-level menu. Awake shows each of five level buttons or its locked counterpart,
 * depending on PlayerPrefs flags, and switches on completion indicators. Update raycasts from the
 * mouse, and a click on a tagged 3D collider starts a coroutine that plays a button sound and then
 * loads a scene by build index.
 */
using UnityEngine;
using System.Collections;

public class ExtraLevelUnlock : MonoBehaviour {
	
	public GameObject Level1;
	public GameObject Level1Locked;
	public GameObject Level2;
	public GameObject Level2Locked;
	public GameObject Level3;
	public GameObject Level3Locked;
	public GameObject Level4;
	public GameObject Level4Locked;
	public GameObject Level5;
	public GameObject Level5Locked;
	public GameObject Indicator1;
	public GameObject Indicator2;
	public GameObject Indicator3;
	public GameObject Indicator4;
	public GameObject Indicator5;
	private RaycastHit hit;
	private float rayCastLength = 100.0f;
	public AudioClip Button;
	private AudioSource source;
	
	/// <summary>
	/// Every button is set locked first, so only a stored flag of exactly 1 unlocks it; a missing
	/// key reads as 0, and any other value also leaves the level locked.
	/// </summary>
	void Awake () {
		source = GetComponent<AudioSource>();
		Level1.SetActive(false);
		Level2.SetActive(false);
		Level3.SetActive(false);
		Level4.SetActive(false);
		Level5.SetActive(false);
		Level1Locked.SetActive(true);
		Level2Locked.SetActive(true);
		Level3Locked.SetActive(true);
		Level4Locked.SetActive(true);
		Level5Locked.SetActive(true);
		if(PlayerPrefs.GetInt("ExtraOne",0) == 1) {
			Level1.SetActive(true);
			Level1Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("ExtraTwo",0) == 1) {
			Level2.SetActive(true);
			Level2Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("ExtraThree",0) == 1) {
			Level3.SetActive(true);
			Level3Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("ExtraFour",0) == 1) {
			Level4.SetActive(true);
			Level4Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("ExtraFive",0) == 1) {
			Level5.SetActive(true);
			Level5Locked.SetActive(false);
		}
		// Indicators are only ever switched on here, so when a flag is not 1 the indicator keeps
		// whatever state the scene gave it.
		if(PlayerPrefs.GetInt("OneComplete",0) == 1) {
			Indicator1.SetActive(true);
		}
		if(PlayerPrefs.GetInt("TwoComplete",0) == 1) {
			Indicator2.SetActive(true);
		}
		if(PlayerPrefs.GetInt("ThreeComplete",0) == 1) {
			Indicator3.SetActive(true);
		}
		if(PlayerPrefs.GetInt("FourComplete",0) == 1) {
			Indicator4.SetActive(true);
		}
		if(PlayerPrefs.GetInt("FiveComplete",0) == 1) {
			Indicator5.SetActive(true);
		}
	}
	
	/// <summary>
	/// Each loader plays the click and waits half a second before loading, so the sound is heard;
	/// extra levels one to five map to build indices 38 to 42.
	/// </summary>
	IEnumerator LoadLevelOne() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(38);
	}
	IEnumerator LoadLevelTwo() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(39);
	}
	IEnumerator LoadLevelThree() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(40);
	}
	IEnumerator LoadLevelFour() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(41);
	}
	IEnumerator LoadLevelFive() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(42);
	}
	/// <summary>
	/// The back button waits 0.4 seconds instead of 0.5, then loads build index 0.
	/// </summary>
	IEnumerator LoadMain() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(0);
	}

	void Update () {	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray,out hit, rayCastLength)) {
			// Tags are checked one after another rather than with else, but a collider has a
			// single tag, so one click starts at most one loader; a second click during the wait
			// starts another coroutine.
			if(Input.GetMouseButtonDown(0)) {
				if(hit.collider.tag == "LevelOne") {
					StartCoroutine(LoadLevelOne());
				}
				if(hit.collider.tag == "LevelTwo") {
					StartCoroutine(LoadLevelTwo());
				}
				if(hit.collider.tag == "LevelThree") {
					StartCoroutine(LoadLevelThree());
				}
				if(hit.collider.tag == "LevelFour") {
					StartCoroutine(LoadLevelFour());
				}
				if(hit.collider.tag == "LevelFive") {
					StartCoroutine(LoadLevelFive());
				}
				if(hit.collider.tag == "Back") {
					StartCoroutine(LoadMain());
				}
			}
		}
	}
}
