/*
 * Handles the level-complete screen's buttons the same way the game-over screen does. A physics
 * ray of up to 100 units is cast from the main camera through the cursor, and on a left-click the
 * hit collider's tag picks the action. NextLevel loads a fixed build index chosen from the
 * StageCheck stage flag and the current scene name. Main loads an index chosen from the stage flag
 * alone. Both play the Button clip at volume scale 0.9 first.
 */
using UnityEngine;

public class NextLevelScript : MonoBehaviour {
	
	private RaycastHit hit;
	public AudioClip Button;
	private AudioSource source;
	private float rayCastLength = 100f;
	private float UIVol = 0.9f;
	
	void Awake (){
		source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		Ray screenRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The hit is read only when the ray hits within range and the left button went down in
		// this same frame.
		if (Physics.Raycast (screenRay, out hit, rayCastLength) && Input.GetMouseButtonDown(0)) {
			// Each level's index is the one GameOverScript's Restart uses for the following level.
			// For example, S1Level1 loads 8, which is what Restart loads for S1Level2. The last
			// level of every stage loads index 1.
			if(hit.collider.tag == "NextLevel"){
				source.PlayOneShot (Button, UIVol);
				if (StageCheck.stageOne == true){
					if (Application.loadedLevelName == "S1Level1"){
						Application.LoadLevel (8);
					}
					if (Application.loadedLevelName == "S1Level2"){
						Application.LoadLevel (4);
					}
					if (Application.loadedLevelName == "S1Level3"){
						Application.LoadLevel (10);
					}
					if (Application.loadedLevelName == "S1Level4"){
						Application.LoadLevel (12);
					}
					if (Application.loadedLevelName == "S1Level5"){
						Application.LoadLevel (5);
					}
					if (Application.loadedLevelName == "S1Level6"){
						Application.LoadLevel (9);
					}
					if (Application.loadedLevelName == "S1Level7"){
						Application.LoadLevel (6);
					}
					if (Application.loadedLevelName == "S1Level8"){
						Application.LoadLevel (11);
					}
					if (Application.loadedLevelName == "S1Level9"){
						Application.LoadLevel (7);
					}
					if (Application.loadedLevelName == "S1Level10"){
						Application.LoadLevel (1);
					}
				}
				if (StageCheck.stageTwo == true){
					if (Application.loadedLevelName == "S2Level1"){
						Application.LoadLevel (15);
					}
					if (Application.loadedLevelName == "S2Level2"){
						Application.LoadLevel (16);
					}
					if (Application.loadedLevelName == "S2Level3"){
						Application.LoadLevel (17);
					}
					if (Application.loadedLevelName == "S2Level4"){
						Application.LoadLevel (18);
					}
					if (Application.loadedLevelName == "S2Level5"){
						Application.LoadLevel (1);
					}
				}
				if (StageCheck.stageThree == true){
					if (Application.loadedLevelName == "S3Level1"){
						Application.LoadLevel (21);
					}
					if (Application.loadedLevelName == "S3Level2"){
						Application.LoadLevel (22);
					}
					if (Application.loadedLevelName == "S3Level3"){
						Application.LoadLevel (23);
					}
					if (Application.loadedLevelName == "S3Level4"){
						Application.LoadLevel (24);
					}
					if (Application.loadedLevelName == "S3Level5"){
						Application.LoadLevel (1);
					}
				}
				if (StageCheck.stageFour == true){
					if (Application.loadedLevelName == "S4Level1"){
						Application.LoadLevel (27);
					}
					if (Application.loadedLevelName == "S4Level2"){
						Application.LoadLevel (28);
					}
					if (Application.loadedLevelName == "S4Level3"){
						Application.LoadLevel (29);
					}
					if (Application.loadedLevelName == "S4Level4"){
						Application.LoadLevel (30);
					}
					if (Application.loadedLevelName == "S4Level5"){
						Application.LoadLevel (1);
					}
				}
				if (StageCheck.stageFive == true){
					if (Application.loadedLevelName == "S5Level1"){
						Application.LoadLevel (33);
					}
					if (Application.loadedLevelName == "S5Level2"){
						Application.LoadLevel (34);
					}
					if (Application.loadedLevelName == "S5Level3"){
						Application.LoadLevel (35);
					}
					if (Application.loadedLevelName == "S5Level4"){
						Application.LoadLevel (36);
					}
					if (Application.loadedLevelName == "S5Level5"){
						Application.LoadLevel (1);
					}
				}
			}
			// Main uses the same stage-flag indices as the game-over screen: 2, 13, 19, 25 and 31.
			// There are no E-level or Controls cases here.
			if(hit.collider.tag == "Main"){
				source.PlayOneShot (Button, UIVol);
				if (StageCheck.stageOne == true){
					Application.LoadLevel (2);
				}
				if (StageCheck.stageTwo == true){
					Application.LoadLevel (13);
				}
				if (StageCheck.stageThree == true){
					Application.LoadLevel (19);
				}
				if (StageCheck.stageFour == true){
					Application.LoadLevel (25);
				}
				if (StageCheck.stageFive == true){
					Application.LoadLevel (31);
				}
			}
		}
	}
}
