/*
 * Lets the sibling EnemyHealth and enemyHover run only while a camera sees the object, switching
 * both on when it becomes visible and off when it leaves view.
 */
using UnityEngine;

public class VisibleRendering : MonoBehaviour {

	private EnemyHealth enemyHealth;
	private enemyHover hover;
	
	void OnBecameVisible() {
		enemyHealth.enabled = true;
		hover.enabled = true;
	}

	void OnBecameInvisible() {
		enemyHealth.enabled = false;
		hover.enabled = false;
	}

	void Start() {
		enemyHealth = GetComponent<EnemyHealth>();
		hover = GetComponent<enemyHover>();
	}
}
