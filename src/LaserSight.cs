/*
 * Watches a line between two points for anything on the Player layer. On the first hit it shows
 * the warning and schedules LaserActive after waitTime, which turns the laser on and disables this
 * component so the checks stop.
 */
using UnityEngine;

public class LaserSight : MonoBehaviour {
	public Transform sightBegin;
	public Transform sightEnd;
	public bool spotted;
	public GameObject Laser;
	public GameObject Warning;
	public float waitTime;

	void Raycasting() {
		spotted = Physics2D.Linecast(sightBegin.position,sightEnd.position,1 << LayerMask.NameToLayer("Player"));
	}

	void Behaviours() {
		if(spotted == true) {
			Warning.SetActive(true);
			spotted = false;
			Invoke ("LaserActive", waitTime);
		}
	}

	void LaserActive() {
		Laser.SetActive(true);
		enabled = false;
	}

	void Update() {
		if(spotted == false) {
			Raycasting();
		}
		Behaviours();
	}
}
