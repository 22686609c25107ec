/*
 * Runs the stage one level select screen. On scene start, Awake hides the buttons for levels two
 * to ten behind their locked counterparts and reveals only those whose saved PlayerPrefs value
 * matches. Each frame, Update casts a ray from the mouse and turns a left click on a tagged
 * collider into a loader coroutine. The coroutine plays the button clip, waits half a second and
 * then loads the matching scene by build index. Awake must run before any click, because it
 * fetches the AudioSource that every coroutine plays through.
 */
using UnityEngine;
using System.Collections;

public class StageOneLevels : MonoBehaviour {

    /// <summary>
    /// Unlocked buttons for levels two to ten. Level one has no field here, so its LevelOne-tagged
    /// collider is always clickable.
    /// </summary>
    public GameObject LevelTwo;
    public GameObject LevelThree;
    public GameObject LevelFour;
    public GameObject LevelFive;
    public GameObject LevelSix;
    public GameObject LevelSeven;
    public GameObject LevelEight;
    public GameObject LevelNine;
    public GameObject LevelTen;
    /// <summary>
    /// Locked counterparts, shown in place of each matching button until its PlayerPrefs key
    /// unlocks it. All eighteen references must be assigned, or Awake stops at the first unassigned
    /// one.
    /// </summary>
    public GameObject LevelTwoLocked;
    public GameObject LevelThreeLocked;
    public GameObject LevelFourLocked;
    public GameObject LevelFiveLocked;
    public GameObject LevelSixLocked;
    public GameObject LevelSevenLocked;
    public GameObject LevelEightLocked;
    public GameObject LevelNineLocked;
    public GameObject LevelTenLocked;
    public AudioClip Button;
    /// <summary>
    /// Taken from this same GameObject in Awake and used by every loader to play the click.
    /// </summary>
    AudioSource source;

    /// <summary>
    /// Reused every frame as the raycast's output.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// Maximum ray distance in world units, so a button farther than 10 from the camera cannot be
    /// clicked.
    /// </summary>
    float rayCastLength = 10F;

    void Awake()
    {
        source = GetComponent<AudioSource>();

        // Start from the all-locked state, so the checks below only ever reveal a level and never
        // hide one.
        LevelTwo.SetActive(false);
        LevelThree.SetActive(false);
        LevelFour.SetActive(false);
        LevelFive.SetActive(false);
        LevelSix.SetActive(false);
        LevelSeven.SetActive(false);
        LevelEight.SetActive(false);
        LevelNine.SetActive(false);
        LevelTen.SetActive(false);

        LevelTwoLocked.SetActive(true);
        LevelThreeLocked.SetActive(true);
        LevelFourLocked.SetActive(true);
        LevelFiveLocked.SetActive(true);
        LevelSixLocked.SetActive(true);
        LevelSevenLocked.SetActive(true);
        LevelEightLocked.SetActive(true);
        LevelNineLocked.SetActive(true);
        LevelTenLocked.SetActive(true);

        // Each key must equal its level number minus one: S1Level2 needs 1 and S1Level10 needs 9.
        // A missing key reads as 0, and any other value, higher ones included, keeps the level
        // locked. The checks are independent of each other, so level 5 can be open while level 3
        // stays locked.
        if (PlayerPrefs.GetInt("S1Level2", 0) == 1)
        {
            LevelTwoLocked.SetActive(false);
            LevelTwo.SetActive(true);
        }

        if (PlayerPrefs.GetInt("S1Level3", 0) == 2)
        {
            LevelThreeLocked.SetActive(false);   
            LevelThree.SetActive(true); 
        }

        if(PlayerPrefs.GetInt("S1Level4", 0) == 3)
        {
            LevelFourLocked.SetActive(false);
            LevelFour.SetActive(true);
        }

        if(PlayerPrefs.GetInt("S1Level5", 0) == 4)
        {
            LevelFiveLocked.SetActive(false);
            LevelFive.SetActive(true);
        }

        if(PlayerPrefs.GetInt("S1Level6", 0) == 5)
        {
            LevelSixLocked.SetActive(false);
            LevelSix.SetActive(true);
        }

        if(PlayerPrefs.GetInt("S1Level7", 0) == 6)
        {
            LevelSevenLocked.SetActive(false);
            LevelSeven.SetActive(true);
        }

        if(PlayerPrefs.GetInt("S1Level8", 0) == 7)
        {
            LevelEightLocked.SetActive(false);
            LevelEight.SetActive(true);
        }

        if(PlayerPrefs.GetInt("S1Level9", 0) == 8)
        {
            LevelNineLocked.SetActive(false);
            LevelNine.SetActive(true);
        }

        if(PlayerPrefs.GetInt("S1Level10", 0) == 9)
        {
            LevelTenLocked.SetActive(false);
            LevelTen.SetActive(true);
        }
    }

    /// <summary>
    /// Each loader plays the click at 0.9 volume, then yields 0.5 s of scaled time before LoadLevel
    /// replaces the scene. If Time.timeScale is 0, the load never happens. For levels one to ten
    /// the build indices are 3, 8, 4, 10, 12, 5, 9, 6, 11 and 7, which are not in level order.
    /// </summary>
    IEnumerator LoadLevelOne()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(3);
    }

    IEnumerator LoadLevelTwo()
    {
        source.PlayOneShot(Button, 0.9f);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(8);
    }

    IEnumerator LoadLevelThree()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(4);
    }

    IEnumerator LoadLevelFour()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(10);
    }

    IEnumerator LoadLevelFive()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(12);
    }

    IEnumerator LoadLevelSix()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(5);
    }

    IEnumerator LoadLevelSeven()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(9);
    }

    IEnumerator LoadLevelEight()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(6);
    }

    IEnumerator LoadLevelNine()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(11);
    }

    IEnumerator LoadLevelTen()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(7);
    }

    /// <summary>
    /// Back goes to build index 1, the same target used by the stage two and three screens.
    /// </summary>
    IEnumerator LoadMain()
    {
        source.PlayOneShot(Button, 0.9F);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(1);
    }

    void Update()
    {
        // The ray is cast on every frame, but a hit only acts when the left button went down on
        // this frame.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if(Physics.Raycast(ray, out hit, rayCastLength))
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The tags are tested in a chain of separate ifs rather than else-if. A collider
                // carries one tag, so at most one coroutine starts per click, and a hit on an
                // untagged or unlisted collider does nothing.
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

                if (hit.collider.tag == "LevelSix")
                {
                    StartCoroutine(LoadLevelSix());
                }

                if (hit.collider.tag == "LevelSeven")
                {
                    StartCoroutine(LoadLevelSeven());
                }

                if (hit.collider.tag == "LevelEight")
                {
                    StartCoroutine(LoadLevelEight());
                }

                if (hit.collider.tag == "LevelNine")
                {
                    StartCoroutine(LoadLevelNine());
                }

                if (hit.collider.tag == "LevelTen")
                {
                    StartCoroutine(LoadLevelTen());
                }

                if (hit.collider.tag == "Back")
                {
                    StartCoroutine(LoadMain());
                }
            }
        }
    }
}
