/*
 * Counts hits from bullet-tagged triggers down from setHealth; at zero or below it hides the
 * enemy's collider and sprite, shows the explosion and energy orb, and hides the jet pack.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	
	private int enemyHealth;
	public int setHealth;
	public GameObject energyOrb;
	public GameObject jetPack;
	public GameObject explosion;
	private Collider2D enemyCollider;
	private SpriteRenderer EnemyRenderer;
	
	/// <summary>
	/// OnEnable runs again whenever VisibleRendering re-enables this component, so health returns
	/// to setHealth each time the enemy comes back into view.
	/// </summary>
	void OnEnable() {
		enemyHealth = setHealth;
		enemyCollider = collider2D;
		EnemyRenderer = GetComponent<SpriteRenderer>();
	}
	
	void Update() {
		if(enemyHealth <= 0) {
			enemyCollider.enabled = false;
			EnemyRenderer.enabled = false;
			explosion.SetActive(true);
			energyOrb.SetActive(true);
			jetPack.SetActive(false);
		}
	}
	
	void OnTriggerEnter2D(Collider2D laser) {
		if(laser.gameObject.tag == "bullet") {
			enemyHealth -= 1;
		}
	}
}
