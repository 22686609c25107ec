/*
 * Runs the stage-five level select screen. Awake locks levels two to five and then unlocks each
 * one whose saved PlayerPrefs value matches. Each frame Update checks for a left click on a tagged
 * collider and starts a coroutine that plays the button sound, waits half a second and loads a
 * scene by build index.
 */
using UnityEngine;
using System.Collections;

public class StageFiveLevels : MonoBehaviour
{
	public GameObject LevelTwo, LevelThree, LevelFour, LevelFive;
	public GameObject LevelTwoLocked, LevelThreeLocked, LevelFourLocked, LevelFiveLocked;

	float rayCastLength = 10f;
	RaycastHit hit;

	public AudioClip Button;
	AudioSource source;

	void Awake ()
	{
		source = GetComponent<AudioSource>();

		LevelTwo.SetActive(false);
		LevelThree.SetActive(false);
		LevelFour.SetActive(false);
		LevelFive.SetActive(false);

		LevelTwoLocked.SetActive(true);
		LevelThreeLocked.SetActive(true);
		LevelFourLocked.SetActive(true);
		LevelFiveLocked.SetActive(true);
		
		// Each level unlocks only on one exact saved value: S5Level2 must be 1, S5Level3 2,
		// S5Level4 3, S5Level5 4. A missing key reads as 0, so on a fresh save all four stay
		// locked.
		if (PlayerPrefs.GetInt("S5Level2",0) == 1)
		{
			LevelTwo.SetActive(true);
			LevelTwoLocked.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("S5Level3",0) == 2)
		{
			LevelThree.SetActive(true);
			LevelThreeLocked.SetActive(false);
		}

		if (PlayerPrefs.GetInt("S5Level4",0) == 3)
		{
			LevelFour.SetActive(true);
			LevelFourLocked.SetActive(false);
		}

		if (PlayerPrefs.GetInt("S5Level5",0) == 4)
		{
			LevelFive.SetActive(true);
			LevelFiveLocked.SetActive(false);
		}
	}


	/// <summary>
	/// Level one has no lock object and can always be chosen. The five level buttons load build
	/// indices 32 to 36, and Back loads index 1.
	/// </summary>
	IEnumerator LoadLevelOne ()
	{
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (32);
	}
	
	IEnumerator LoadLevelTwo ()
	{
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (33);
	}
	
	IEnumerator LoadLevelThree ()
	{
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (34);
	}
	
	IEnumerator LoadLevelFour ()
	{
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (35);
	}
	
	IEnumerator LoadLevelFive ()
	{
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (36);
	}
	
	IEnumerator LoadMain ()
	{
		source.PlayOneShot(Button, 0.9f);
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (1);
	}
	
	void LevelSelection ()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray reaches only 10 units and a click counts only on its press frame; a collider has
		// one tag, so a click starts at most one load.
		if (Physics.Raycast(ray, out hit, rayCastLength)&&Input.GetMouseButtonDown(0))
		{
			if (hit.collider.tag == "LevelOne")
			{
				StartCoroutine (LoadLevelOne ());
			}

			if (hit.collider.tag == "LevelTwo")
			{
				StartCoroutine (LoadLevelTwo ());
			}

			if (hit.collider.tag == "LevelThree")
			{
				StartCoroutine (LoadLevelThree ());
			}

			if (hit.collider.tag == "LevelFour")
			{
				StartCoroutine (LoadLevelFour ());
			}

			if (hit.collider.tag == "LevelFive")
			{
				StartCoroutine (LoadLevelFive ());
			}

			if (hit.collider.tag == "Back")
			{
				StartCoroutine (LoadMain ());
			}
		}
	}
	
	void Update ()
	{
		LevelSelection ();
	}
}
