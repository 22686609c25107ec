/*
 * Runs the stage-select menu. Awake hides stages two to five behind their locked objects, then
 * reveals each stage and an indicator according to PlayerPrefs. Every frame LoadStages raycasts
 * from the mouse, and a click on a tagged 3D collider starts a coroutine that plays a button sound
 * and loads that stage's first scene by build index.
 */
using UnityEngine;
using System.Collections;

public class LevelUnlockSystem : MonoBehaviour {
	public AudioClip Button;
	private AudioSource source;
	
	public GameObject StageTwo;
	public GameObject StageThree;
	public GameObject StageFour;
	public GameObject StageFive;
	public GameObject StageTwoLocked;
	public GameObject StageThreeLocked;
	public GameObject StageFourLocked;
	public GameObject StageFiveLocked;
	public GameObject Indicator1;
	public GameObject Indicator2;
	public GameObject Indicator3;
	public GameObject Indicator4;
	public GameObject Indicator5;
	private RaycastHit hit;
	private float rayCastLength = 10.0f;

	void Awake () {
		source = GetComponent<AudioSource>();
		StageTwo.SetActive(false);
		StageThree.SetActive(false);
		StageFour.SetActive(false);
		StageFive.SetActive(false);
		StageTwoLocked.SetActive(true);
		StageThreeLocked.SetActive(true);
		StageFourLocked.SetActive(true);
		StageFiveLocked.SetActive(true);
		// Each key must hold its own value, not 1 throughout: 1 unlocks stage two, 2 unlocks stage
		// three, 3 unlocks stage four, 4 unlocks stage five, and 5 in FinishedStageFive shows the
		// last indicator. Indicator N therefore appears together with stage N+1, and a missing key
		// reads as 0 and stays locked.
		if(PlayerPrefs.GetInt("UnlockedStageTwo",0) == 1) {
			StageTwo.SetActive(true);
			StageTwoLocked.SetActive(false);
			Indicator1.SetActive(true);
		}
		if(PlayerPrefs.GetInt("UnlockedStageThree",0) == 2) {
			StageThree.SetActive(true);
			StageThreeLocked.SetActive(false);
			Indicator2.SetActive(true);
		}
		if(PlayerPrefs.GetInt("UnlockedStageFour",0) == 3) {
			StageFour.SetActive(true);
			StageFourLocked.SetActive(false);
			Indicator3.SetActive(true);
		}
		if(PlayerPrefs.GetInt("UnlockedStageFive",0) == 4) {
			StageFive.SetActive(true);
			StageFiveLocked.SetActive(false);
			Indicator4.SetActive(true);
		}
		if(PlayerPrefs.GetInt("FinishedStageFive",0) == 5) {
			Indicator5.SetActive(true);
		}
	}

	/// <summary>
	/// Stage one has no lock and is always loadable; the stages start at build indices 2, 13, 19,
	/// 25 and 31, and each load waits 0.4 seconds so the click sound starts first.
	/// </summary>
	IEnumerator LoadStageOne() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(2);
	}
	IEnumerator LoadStageTwo() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(13);
	}
	IEnumerator LoadStageThree() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(19);
	}
	IEnumerator LoadStageFour() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(25);
	}
	IEnumerator LoadStageFive() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(31);
	}
	IEnumerator LoadMain() {
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(0);
	}
	void Update () {
		LoadStages();
	}
	void LoadStages() {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray reaches only 10 units, against 100 in the extra-level menu, so any button
		// farther than that from the camera cannot be clicked.
		if (Physics.Raycast(ray,out hit, rayCastLength)) {
			if(Input.GetMouseButtonDown(0)) {
				if(hit.collider.tag == "StageOne") {
					StartCoroutine(LoadStageOne());
				}
				if(hit.collider.tag == "StageTwo") {
					StartCoroutine(LoadStageTwo());
				}
				if(hit.collider.tag == "StageThree") {
					StartCoroutine(LoadStageThree());
				}
				if(hit.collider.tag == "StageFour") {
					StartCoroutine(LoadStageFour());
				}
				if(hit.collider.tag == "StageFive") {
					StartCoroutine(LoadStageFive());
				}
				if(hit.collider.tag == "Back") {
					StartCoroutine(LoadMain());
				}
			}
		}
	}
}
