/*
 * Moves an enemy bullet left along its local x axis at 19.4 units per second, and deactivates it
 * rather than destroying it when it touches a trigger tagged wall or Ledge.
 */
using UnityEngine;

public class enemyBullet : MonoBehaviour {

	private Transform BulletTransform;
	private float bulletSpeed = 19.4f;

	void Start() {
		BulletTransform = transform;
	}

	void Update() {
		BulletTransform.Translate(new Vector2(-bulletSpeed,0) * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D otherObject) {
		if(otherObject.gameObject.tag == "wall" || otherObject.gameObject.tag == "Ledge") {
			gameObject.SetActive(false);
		}
	}
}
