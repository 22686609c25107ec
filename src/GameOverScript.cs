/*
 * Drives the game-over screen's buttons by mouse. Each frame it casts a 3D physics ray from the
 * main camera through the cursor. On a left-click that hits a collider within 100 units, it acts
 * on the hit collider's tag. Restart loads a fixed build index chosen from the StageCheck stage
 * flag and the loaded scene's name, and Main loads an index chosen mostly by stage flag. Both play
 * the Button clip first. The ray uses Physics, not Physics2D, so the buttons need 3D colliders.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {

	/// <summary>
	/// Filled by Physics.Raycast and read only in frames where the ray hit and the button was
	/// pressed.
	/// </summary>
	private RaycastHit hit;
	public AudioClip Button;
	private AudioSource source;
	/// <summary>
	/// Maximum ray distance from the camera in world units; colliders farther away are not hit.
	/// </summary>
	private float rayCastLength = 100f;
	/// <summary>
	/// Volume scale passed to PlayOneShot for every button click here.
	/// </summary>
	private float UIVol = 0.9f;

	void Awake (){
		source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		Ray screenRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The raycast is evaluated before the click check, so it runs every frame; both must be
		// true in the same frame for any action.
		if (Physics.Raycast (screenRay, out hit, rayCastLength) && Input.GetMouseButtonDown(0)) {
			if(hit.collider.tag == "Restart"){
				source.PlayOneShot (Button, UIVol);
				if (StageCheck.stageOne == true){
					// Restart loads a fixed build index for each scene name, for example index 8
					// for S1Level2 and index 4 for S1Level3. Stage-one indices do not rise with
					// level number, so each pair must match the build settings.
					if (Application.loadedLevelName == "S1Level1"){
						Application.LoadLevel (3);
					}
					if (Application.loadedLevelName == "S1Level2"){
						Application.LoadLevel (8);
					}
					if (Application.loadedLevelName == "S1Level3"){
						Application.LoadLevel (4);
					}
					if (Application.loadedLevelName == "S1Level4"){
						Application.LoadLevel (10);
					}
					if (Application.loadedLevelName == "S1Level5"){
						Application.LoadLevel (12);
					}
					if (Application.loadedLevelName == "S1Level6"){
						Application.LoadLevel (5);
					}
					if (Application.loadedLevelName == "S1Level7"){
						Application.LoadLevel (9);
					}
					if (Application.loadedLevelName == "S1Level8"){
						Application.LoadLevel (6);
					}
					if (Application.loadedLevelName == "S1Level9"){
						Application.LoadLevel (11);
					}
					if (Application.loadedLevelName == "S1Level10"){
						Application.LoadLevel (7);
					}
				}
				if (StageCheck.stageTwo == true){
					// From stage two on the indices run in order: stage two loads 14 to 18, stage
					// three 20 to 24, stage four 26 to 30 and stage five 32 to 36.
					if (Application.loadedLevelName == "S2Level1"){
						Application.LoadLevel (14);
					}
					if (Application.loadedLevelName == "S2Level2"){
						Application.LoadLevel (15);
					}
					if (Application.loadedLevelName == "S2Level3"){
						Application.LoadLevel (16);
					}
					if (Application.loadedLevelName == "S2Level4"){
						Application.LoadLevel (17);
					}
					if (Application.loadedLevelName == "S2Level5"){
						Application.LoadLevel (18);
					}
				}	
				if (StageCheck.stageThree == true){
					if (Application.loadedLevelName == "S3Level1"){
						Application.LoadLevel (20);
					}
					if (Application.loadedLevelName == "S3Level2"){
						Application.LoadLevel (21);
					}
					if (Application.loadedLevelName == "S3Level3"){
						Application.LoadLevel (22);
					}
					if (Application.loadedLevelName == "S3Level4"){
						Application.LoadLevel (23);
					}
					if (Application.loadedLevelName == "S3Level5"){
						Application.LoadLevel (24);
					}
				}
				if (StageCheck.stageFour == true){
					if (Application.loadedLevelName == "S4Level1"){
						Application.LoadLevel (26);

					}
					if (Application.loadedLevelName == "S4Level1"){
						Application.LoadLevel (26);
					}
					if (Application.loadedLevelName == "S4Level2"){
						Application.LoadLevel (27);
					}
					if (Application.loadedLevelName == "S4Level3"){
						Application.LoadLevel (28);
					}
					if (Application.loadedLevelName == "S4Level4"){
						Application.LoadLevel (29);
					}
					if (Application.loadedLevelName == "S4Level5"){
						Application.LoadLevel (30);
					}
				}
				if (StageCheck.stageFive == true){
					if (Application.loadedLevelName == "S5Level1"){
						Application.LoadLevel (32);
					}
					if (Application.loadedLevelName == "S5Level2"){
						Application.LoadLevel (33);
					}
					if (Application.loadedLevelName == "S5Level3"){
						Application.LoadLevel (34);
					}
					if (Application.loadedLevelName == "S5Level4"){
						Application.LoadLevel (35);
					}
					if (Application.loadedLevelName == "S5Level5"){
						Application.LoadLevel (36);
					}
				}
				// E levels and Controls are matched by scene name alone, with no stage flag.
				// ELevel1 to ELevel5 load 38 to 42, and Controls loads 43.
				if (Application.loadedLevelName == "ELevel1"){
					Application.LoadLevel (38);
				}
				if (Application.loadedLevelName == "ELevel2"){
					Application.LoadLevel (39);
				}
				if (Application.loadedLevelName == "ELevel3"){
					Application.LoadLevel (40);
				}
				if (Application.loadedLevelName == "ELevel4"){
					Application.LoadLevel (41);
				}
				if (Application.loadedLevelName == "ELevel5"){
					Application.LoadLevel (42);
				}
				if (Application.loadedLevelName == "Controls"){
					Application.LoadLevel (43);
				}
			}
			// Main loads 2, 13, 19, 25 or 31 for stage flags one to five. After that, any E level
			// loads 37 and Controls loads 0.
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
				if (Application.loadedLevelName == "ELevel1"){
					Application.LoadLevel (37);
				}
				if (Application.loadedLevelName == "ELevel2"){
					Application.LoadLevel (37);
				}
				if (Application.loadedLevelName == "ELevel3"){
					Application.LoadLevel (37);
				}
				if (Application.loadedLevelName == "ELevel4"){
					Application.LoadLevel (37);
				}
				if (Application.loadedLevelName == "ELevel5"){
					Application.LoadLevel (37);
				}
				if (Application.loadedLevelName == "Controls"){
					Application.LoadLevel (0);
				}
			}
		}
	}
}
