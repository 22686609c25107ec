/*
 * Gives the object two hit points, loses one on each trigger contact with a bullet-tagged
 * collider, and deactivates the object once none remain.
 */
using UnityEngine;

public class ConnectorHealth : MonoBehaviour {
	private int enemyHealth;
	private int setHealth = 2;

	void Awake() {
		enemyHealth = setHealth;
	}

	void Update() {
		if(enemyHealth <= 0) {
			gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter2D(Collider2D laser) {
		if(laser.gameObject.tag == "bullet") {
			enemyHealth -= 1;
		}
	}
}
