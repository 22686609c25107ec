/*
 * Scrolls the menu camera along its x axis at horizontalSpeed units per second; once it reaches x
 * = -39 it jumps back to -75, so the view loops over 36 units.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour {
	
	private Transform cameraTransform;
	public float horizontalSpeed = 11.75f;

	void Awake() {
		cameraTransform = transform;
	}

	void Update () {
		cameraTransform.Translate(new Vector3(horizontalSpeed, 0, 0) * Time.deltaTime);
		if(cameraTransform.position.x >= -39) {
			cameraTransform.position = new Vector3(-75,cameraTransform.position.y, cameraTransform.position.z);
		}
	}
}
