/*
 * Handles the player's trigger contacts. Touching an Enemy- or wall-tagged collider ends the run
 * through Deactivate. An EndLevel trigger ends it through LevelEnd and writes progress values to
 * PlayerPrefs, chosen by the StageCheck stage flag and the loaded scene's name. Both end paths
 * freeze the player the same way: the rigidbody is made kinematic, the sprite is hidden, the
 * collider and Player component are disabled and the control and effect objects are hidden. Then
 * either GameOver or NextLevel is shown. Both end methods use references cached in Awake and
 * Start, so they rely on those having run first.
 */
using UnityEngine;

public class Col : MonoBehaviour {
	public GameObject GameOver;
	public GameObject NextLevel;
	public GameObject hoverOff;
	public GameObject hoverOn;
	public GameObject boost;
	public GameObject shoot;
	public GameObject engine;
	public GameObject jump;
	public GameObject hoverEffect;
	public GameObject jumpEngine;
	public GameObject flash;
	public GameObject BoostAnimation;
	public GameObject Explosion;
	public GameObject buttonFrame;
	/// <summary>
	/// Filled in Start from this object's own components and used by both end methods without null
	/// checks.
	/// </summary>
	private Collider2D playerCollider;
	private SpriteRenderer PlayerRenderer;
	private Rigidbody2D playerRigidbody;
	private Player player;
	public AudioClip Warp;
	/// <summary>
	/// Taken in Awake from this object's AudioSource and used only by LevelEnd for the Warp clip.
	/// </summary>
	private AudioSource source;

	void Awake (){
		source = GetComponent<AudioSource>();
	}

	// Use this for initialization
	void Start () {
		player = GetComponent<Player>();
		// The collider2D and rigidbody2D shortcut properties return the components on this same
		// GameObject.
		playerCollider = collider2D;
		PlayerRenderer = GetComponent<SpriteRenderer> ();
		playerRigidbody = rigidbody2D;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Ends the run on failure. The Explosion object is shown first, then the player is frozen and
	/// hidden and GameOver is shown. A kinematic rigidbody stops physics from moving the hidden
	/// body. Disabling the collider stops further trigger contacts from calling this again.
	/// </summary>
	public void Deactivate(){
		Explosion.SetActive (true);
		playerRigidbody.isKinematic = true;
		PlayerRenderer.enabled = false;
		playerCollider.enabled = false;
		GameOver.SetActive(true);
		hoverOff.SetActive (false);
		hoverOn.SetActive (false);
		boost.SetActive (false);
		shoot.SetActive (false);
		engine.SetActive (false);
		jump.SetActive (false);
		hoverEffect.SetActive (false);
		jumpEngine.SetActive (false);
		flash.SetActive (false);
		BoostAnimation.SetActive (false);
		buttonFrame.SetActive (false);
		// A disabled MonoBehaviour gets no more Update calls from Unity, so the Player component
		// stops running its per-frame code.
		player.enabled = false;

		// Only in the Controls scene is the Tutorial component on the same object fetched and told
		// to Wipe.
		if (Application.loadedLevelName == "Controls"){
			player.GetComponent<Tutorial>().Wipe();
		}
	}

	/// <summary>
	/// Performs the same freeze as Deactivate but with no explosion. It plays the Warp clip at
	/// volume scale 0.35 and shows NextLevel in place of GameOver. Nothing here disables the
	/// AudioSource, so the clip is started from a component that stays enabled.
	/// </summary>
	public void LevelEnd(){
		source.PlayOneShot (Warp, 0.35f);
		PlayerRenderer.enabled = false;
		playerRigidbody.isKinematic = true;
		playerCollider.enabled = false;
		NextLevel.SetActive (true);
		hoverOff.SetActive (false);
		hoverOn.SetActive (false);
		boost.SetActive (false);
		shoot.SetActive (false);
		engine.SetActive (false);
		jump.SetActive (false);
		hoverEffect.SetActive (false);
		jumpEngine.SetActive (false);
		flash.SetActive (false);
		BoostAnimation.SetActive (false);
		buttonFrame.SetActive (false);
		player.enabled = false;
	}

	/// <summary>
	/// Unity calls this when another 2D collider enters this object's trigger. The tag of the other
	/// object picks the branch, and EndLevel then narrows by stage flag and scene name.
	/// </summary>
	void OnTriggerEnter2D(Collider2D otherObject){
		if (otherObject.gameObject.tag == "Enemy" || otherObject.gameObject.tag == "wall"){
			Deactivate();
		}
		// Each level's block calls LevelEnd and then stores the next level's key, with the number
		// of the level just finished as its value. For example, finishing S1Level3 sets S1Level4
		// to 3.
		if (otherObject.gameObject.tag == "EndLevel"){
			if(StageCheck.stageOne == true){
				if (Application.loadedLevelName == "S1Level1") {
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level2", 1);
				}
				if (Application.loadedLevelName == "S1Level2") {
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level3", 2);
				}
				if (Application.loadedLevelName == "S1Level3") {
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level4", 3);
				}
				if (Application.loadedLevelName == "S1Level4"){
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level5", 4);
				}
				if (Application.loadedLevelName == "S1Level5"){
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level6", 5);
				}
				if (Application.loadedLevelName == "S1Level6"){
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level7", 6);
				}
				if (Application.loadedLevelName == "S1Level7"){
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level8", 7);
				}
				if (Application.loadedLevelName == "S1Level8"){
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level9", 8);
				}
				if (Application.loadedLevelName == "S1Level9"){
					LevelEnd();
					PlayerPrefs.SetInt ("S1Level10", 9);
				}
				// The last level of stage one unlocks stage two and extra level one instead of another level.
				if (Application.loadedLevelName == "S1Level10"){
					LevelEnd();
					PlayerPrefs.SetInt ("UnlockedStageTwo", 1);
					PlayerPrefs.SetInt ("ExtraOne", 1);
				}
			}
			if(StageCheck.stageTwo == true){
				if (Application.loadedLevelName == "S2Level1") {
					LevelEnd();
					PlayerPrefs.SetInt ("S2Level2", 1);
				}
				if (Application.loadedLevelName == "S2Level2") {
					LevelEnd();
					PlayerPrefs.SetInt ("S2Level3", 2);
				}
				if (Application.loadedLevelName == "S2Level3") {
					LevelEnd();
					PlayerPrefs.SetInt ("S2Level4", 3);
				}
				if (Application.loadedLevelName == "S2Level4"){
					LevelEnd();
					PlayerPrefs.SetInt ("S2Level5", 4);
				}
				// As in stage one, the last level unlocks the next stage and the finished stage's extra
				// level together. The stage key holds the finished stage's number, for example 2
				// for stage two.
				if (Application.loadedLevelName == "S2Level5"){
					LevelEnd();
					PlayerPrefs.SetInt ("UnlockedStageThree", 2);
					PlayerPrefs.SetInt ("ExtraTwo", 1);
				}
			}
			if(StageCheck.stageThree == true){
				if (Application.loadedLevelName == "S3Level1") {
					LevelEnd();
					PlayerPrefs.SetInt ("S3Level2", 1);
				}
				if (Application.loadedLevelName == "S3Level2") {
					LevelEnd();
					PlayerPrefs.SetInt ("S3Level3", 2);
				}
				if (Application.loadedLevelName == "S3Level3") {
					LevelEnd();
					PlayerPrefs.SetInt ("S3Level4", 3);
				}
				if (Application.loadedLevelName == "S3Level4"){
					LevelEnd();
					PlayerPrefs.SetInt ("S3Level5", 4);
				}
				if (Application.loadedLevelName == "S3Level5"){
					LevelEnd();
					PlayerPrefs.SetInt ("UnlockedStageFour", 3);
					PlayerPrefs.SetInt ("ExtraThree", 1);
				}
			}
			if(StageCheck.stageFour == true){
				if (Application.loadedLevelName == "S4Level1") {
					LevelEnd();
					PlayerPrefs.SetInt ("S4Level2", 1);
				}
				if (Application.loadedLevelName == "S4Level2") {
					LevelEnd();
					PlayerPrefs.SetInt ("S4Level3", 2);
				}
				if (Application.loadedLevelName == "S4Level3") {
					LevelEnd();
					PlayerPrefs.SetInt ("S4Level4", 3);
				}
				if (Application.loadedLevelName == "S4Level4"){
					LevelEnd();
					PlayerPrefs.SetInt ("S4Level5", 4);
				}
				if (Application.loadedLevelName == "S4Level5"){
					LevelEnd();
					PlayerPrefs.SetInt ("UnlockedStageFive", 4);
					PlayerPrefs.SetInt ("ExtraFour", 1);
				}
			}
			if(StageCheck.stageFive == true){
				if (Application.loadedLevelName == "S5Level1") {
					LevelEnd();
					PlayerPrefs.SetInt ("S5Level2", 1);
				}
				if (Application.loadedLevelName == "S5Level2") {
					LevelEnd();
					PlayerPrefs.SetInt ("S5Level3", 2);
				}
				if (Application.loadedLevelName == "S5Level3") {
					LevelEnd();
					PlayerPrefs.SetInt ("S5Level4", 3);
				}
				if (Application.loadedLevelName == "S5Level4"){
					LevelEnd();
					PlayerPrefs.SetInt ("S5Level5", 4);
					}
				if (Application.loadedLevelName == "S5Level5"){
					LevelEnd();
					// The last stage-five level writes FinishedStageFive with 5 in place of an
					// unlock key for another stage.
					PlayerPrefs.SetInt ("FinishedStageFive", 5);
					PlayerPrefs.SetInt ("ExtraFive", 1);
					}
			}
			// E levels are matched outside the stage flags and skip LevelEnd, so the player is not
			// frozen and no NextLevel object is shown. The completion key is set to 1 and the
			// scene at build index 37 is loaded at once.
			if (Application.loadedLevelName == "ELevel1"){
					PlayerPrefs.SetInt("OneComplete", 1);
					Application.LoadLevel(37);
			}
			if (Application.loadedLevelName == "ELevel2"){
					PlayerPrefs.SetInt("TwoComplete", 1);
					Application.LoadLevel(37);
			}
			if (Application.loadedLevelName == "ELevel3"){
					PlayerPrefs.SetInt("ThreeComplete", 1);
					Application.LoadLevel(37);
			}
			if (Application.loadedLevelName == "ELevel4"){
					PlayerPrefs.SetInt("FourComplete", 1);
					Application.LoadLevel(37);
			}
			if (Application.loadedLevelName == "ELevel5"){
					PlayerPrefs.SetInt("FiveComplete", 1);
					Application.LoadLevel(37);
			}
		}
	}
}
