/*
 * Each frame a ray is cast from the main camera through the mouse position. A left click on a
 * collider tagged levels, ExtraLevels or Controls starts a coroutine that plays the button clip
 * and, after 0.4 seconds, loads scene 1, 37 or 43.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour {

    public AudioClip Button; 
    AudioSource source;
    RaycastHit _hit;
    float rayCastLength = 100f;

    // Use this for initialization 
    void Awake()
    {
        source = GetComponent<AudioSource>();

    }
    IEnumerator StagesLoad()
    {
        source.PlayOneShot(Button, 0.9f);
        // The wait gives the clip time to play before the scene is replaced.
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel(1);
    }
    IEnumerator TutorialLoad()
    {
        source.PlayOneShot(Button, 0.9f);
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel(43);
    }
    IEnumerator ExtraLoad()
    {
        source.PlayOneShot(Button, 0.9f);
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel(37);
    }
	void Update () {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Physics.Raycast only hits 3D colliders within 100 units.
        if (Physics.Raycast(ray, out _hit, rayCastLength))
        {

            if (Input.GetMouseButtonDown(0))
            {
                // A collider has a single tag, so at most one branch runs per click. Each further
                // click during the 0.4 second wait starts another coroutine.
                if (_hit.collider.tag=="levels")
                {

                    StartCoroutine(StagesLoad());
                    
                }
                if (_hit.collider.tag == "ExtraLevels")
                {

                    StartCoroutine(ExtraLoad());

                }
                if (_hit.collider.tag == "Controls")
                {

                    StartCoroutine(TutorialLoad());

                }
               
            }

        }
	}
}
