/*
 * Deactivates its object wait seconds after each enable, cancelling the pending call when
 * disabled.
 */
using UnityEngine;

public class ObjectDestroy : MonoBehaviour {

	public float wait;

	void OnEnable () {
		Invoke ("Destroy", wait);
	}

	void Destroy (){
		gameObject.SetActive(false);
	}

	void OnDisable(){
		CancelInvoke ("Destroy");
	}
}
