/*
 * Handles the stage two level select screen. Awake locks levels two to five, then unlocks each one
 * whose S2 PlayerPrefs key holds its expected value. Update raycasts from the mouse every frame,
 * so a left click on a tagged collider starts a loader coroutine. Each loader plays the button
 * clip, waits half a second and loads build indices 14 to 18 for levels one to five in order, or
 * index 1 for Back.
 */
using UnityEngine;
using System.Collections;

public class StageTwoLevels : MonoBehaviour {
    
    /// <summary>
    /// Buttons for levels two to five, each paired with a Locked object below. Level one is always
    /// available.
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
    AudioSource source;

    RaycastHit hit;
    float rayCastLength = 10F;

    void Awake()
    {
        source = GetComponent<AudioSource>();

        // Reset to the locked state first, so the checks below only need to reveal levels.
        LevelTwo.SetActive(false);
        LevelThree.SetActive(false);
        LevelFour.SetActive(false);
        LevelFive.SetActive(false);

        LevelTwoLocked.SetActive(true);
        LevelThreeLocked.SetActive(true);
        LevelFourLocked.SetActive(true);
        LevelFiveLocked.SetActive(true);

        // Each key must hold exactly its level number minus one: S2Level2 needs 1 and S2Level5
        // needs 4. An unset key reads 0, and any other value keeps the level locked.
        if (PlayerPrefs.GetInt("S2Level2", 0) == 1)
        {
            LevelTwoLocked.SetActive(false);
            LevelTwo.SetActive(true);
        }

        if (PlayerPrefs.GetInt("S2Level3", 0) == 2)
        {
            LevelThreeLocked.SetActive(false);
            LevelThree.SetActive(true);
        }

        if (PlayerPrefs.GetInt("S2Level4", 0) == 3)
        {
            LevelFourLocked.SetActive(false);
            LevelFour.SetActive(true);
        }

        if (PlayerPrefs.GetInt("S2Level5", 0) == 4)
        {
            LevelFiveLocked.SetActive(false);
            LevelFive.SetActive(true);
        }
    }

    /// <summary>
    /// The click plays at 0.9 volume, and the 0.5 s wait uses scaled time before the scene is
    /// replaced.
    /// </summary>
    IEnumerator LoadLevelOne()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(14); //14
    }
    
    IEnumerator LoadLevelTwo()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(15); //15
    }
    
    IEnumerator LoadLevelThree()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(16); //16
    }
    
    IEnumerator LoadLevelFour()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(17); //17
    }
    
    IEnumerator LoadLevelFive()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(18); //18
    }

    IEnumerator LoadMain()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// A click registers only when the ray from the mouse hits a collider within 10 units on the
    /// frame the left button goes down. The separate tag checks start at most one coroutine, since
    /// a collider has one tag.
    /// </summary>
    void Update()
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
}
