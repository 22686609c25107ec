/*
 * Runs the stage three level select screen with five levels. Awake shows levels two to five only
 * when their S3 PlayerPrefs keys hold the expected progress value. Each frame, LevelSelection
 * turns a left click on a tagged collider, found by a raycast from the mouse, into a coroutine.
 * That coroutine plays the click sound, waits half a second and loads the scene.
 */
using UnityEngine;
using System.Collections;

public class StageThreeLevels : MonoBehaviour {

    /// <summary>
    /// Level one has no lock pair here, so only levels two to five can be hidden behind their
    /// Locked objects.
    /// </summary>
    public GameObject LevelTwo;
    public GameObject LevelThree;
    public GameObject LevelFour;
    public GameObject LevelFive;
    public GameObject LevelTwoLocked;
    public GameObject LevelThreeLocked;
    public GameObject LevelFourLocked;
    public GameObject LevelFiveLocked;
    public AudioClip Button;
    /// <summary>
    /// Fetched from this GameObject in Awake; every loader plays the button clip through it.
    /// </summary>
    AudioSource source;

    RaycastHit hit;
    /// <summary>
    /// Ray reach in world units; colliders beyond 10 units are never hit.
    /// </summary>
    float rayCastLength = 10F;

    void Awake()
    {
        source = GetComponent<AudioSource>();

        // Everything starts locked, so each check below only has to unlock.
        LevelTwo.SetActive(false);
        LevelThree.SetActive(false);
        LevelFour.SetActive(false);
        LevelFive.SetActive(false);

        LevelTwoLocked.SetActive(true);
        LevelThreeLocked.SetActive(true);
        LevelFourLocked.SetActive(true);
        LevelFiveLocked.SetActive(true);

        // Unlocking needs an exact match of the level number minus one, so S3Level5 must be 4. The
        // default of 0 and any other value keep the level locked. Here the button is shown before
        // its lock is hidden, the opposite order to the other stages, with the same end state.
        if (PlayerPrefs.GetInt ("S3Level2", 0) == 1)
        {
            LevelTwo.SetActive(true);
            LevelTwoLocked.SetActive(false);
        }

        if (PlayerPrefs.GetInt ("S3Level3", 0) == 2)
        {
            LevelThree.SetActive(true);
            LevelThreeLocked.SetActive(false);
        }

        if (PlayerPrefs.GetInt ("S3Level4", 0) == 3)
        {
            LevelFour.SetActive(true);
            LevelFourLocked.SetActive(false);
        }

        if (PlayerPrefs.GetInt ("S3Level5", 0) == 4)
        {
            LevelFive.SetActive(true);
            LevelFiveLocked.SetActive(false);
        }
    }

    /// <summary>
    /// Stage three levels one to five are build indices 20 to 24 in order; index 1 is the stage
    /// select menu, shared with the other stages.
    /// </summary>
    IEnumerator LoadLevelOne()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(20); //20
    }
    
    IEnumerator LoadLevelTwo()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(21); //21
    }
    
    IEnumerator LoadLevelThree()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(22); //22
    }
    
    IEnumerator LoadLevelFour()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(23); //23
    }
    
    IEnumerator LoadLevelFive()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(24); //24
    }

    /// <summary>
    /// Uses the same half-second delay as the level loaders, so the click starts playing before the
    /// scene changes.
    /// </summary>
    IEnumerator LoadMain()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Only the LevelOne to LevelFive and Back tags act, and only on the frame the left button goes
    /// down over a collider within range.
    /// </summary>
    void LevelSelection()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if(Physics.Raycast(ray, out hit, rayCastLength))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.tag == "LevelOne")
                {
                    StartCoroutine(LoadLevelOne());
                }

                if (hit.collider.tag == "LevelTwo")
                {
                    StartCoroutine(LoadLevelTwo());
                }

                if (hit.collider.tag == "LevelThree")
                {
                    StartCoroutine(LoadLevelThree());
                }

                if (hit.collider.tag == "LevelFour")
                {
                    StartCoroutine(LoadLevelFour());
                }

                if (hit.collider.tag == "LevelFive")
                {
                    StartCoroutine(LoadLevelFive());
                }

                if (hit.collider.tag == "Back")
                {
                    StartCoroutine(LoadMain());
                }
            }
        }
    }

    /// <summary>
    /// All per-frame input handling lives in LevelSelection.
    /// </summary>
    void Update()
    {
        LevelSelection();
    }
}
