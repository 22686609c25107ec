/*
 * Steps through tutorial tips as this object enters trigger colliders tagged TipOne to TipSeven.
 * Each trigger hides the previous tip and shows the next one, and an EndLevel trigger loads build
 * index 0. The public Wipe method hides all seven tips at once.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	public GameObject tipOne;
	public GameObject tipTwo;
	public GameObject tipThree;
	public GameObject tipFour;
	public GameObject tipFive;
	public GameObject tipSix;
	public GameObject tipSeven;

	void Start () {
	}

	/// <summary>
	/// Each step hides only the tip directly before it, so if a trigger is skipped, the earlier tip
	/// stays visible next to the new one.
	/// </summary>
	void OnTriggerEnter2D(Collider2D tip) {
		if(tip.tag == "TipOne") {
			tipOne.SetActive(true);
		}
		if(tip.tag == "TipTwo") {
			tipOne.SetActive(false);
			tipTwo.SetActive(true);
		}
		if(tip.tag == "TipThree") {
			tipTwo.SetActive(false);
			tipThree.SetActive(true);
		}
		if(tip.tag == "TipFour") {
			tipThree.SetActive(false);
			tipFour.SetActive(true);
		}
		if(tip.tag == "TipFive") {
			tipFour.SetActive(false);
			tipFive.SetActive(true);
		}
		if(tip.tag == "TipSix") {
			tipFive.SetActive(false);
			tipSix.SetActive(true);
		}
		if(tip.tag == "TipSeven") {
			tipSix.SetActive(false);
			tipSeven.SetActive(true);
		}
		if(tip.tag == "EndLevel") {
			Application.LoadLevel(0);
		}
	}
	public void Wipe() {
		tipOne.SetActive(false);
		tipTwo.SetActive(false);
		tipThree.SetActive(false);
		tipFour.SetActive(false);
		tipFive.SetActive(false);
		tipSix.SetActive(false);
		tipSeven.SetActive(false);
	}
}
