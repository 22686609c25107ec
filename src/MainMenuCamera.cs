using UnityEngine;

public class MainMenuCamera : MonoBehaviour {
	
	private Transform playerTransform;
	public float horizontalSpeed = 11.75f;

	void Awake() {
		playerTransform = transform;
	}

	void Update () {
		playerTransform.Translate(new Vector3(horizontalSpeed, 0, 0) * Time.deltaTime);
		// Moving right at 11.75 per second, the camera jumps back to -75 on reaching -39. This
		// loops a 36-unit span about every 3.1 s.
		if(playerTransform.position.x >= -39) {
			playerTransform.position = new Vector3(-75,playerTransform.position.y, playerTransform.position.z);
		}
	}
}
