/*
 * Fires pooled bullets from a barrel when the player clicks a shoot-tagged 3D collider under the
 * mouse. Awake caches the audio source and the player's PlayerEnergy, and Start fills a pool of
 * ten inactive bullet copies. Each qualifying click then charges energy, plays the shot sound,
 * shows the muzzle flash and activates the first idle bullet at the barrel's position and
 * rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExtraLevelShoot : MonoBehaviour {

	public Transform barrel;
	public GameObject bullet;
	public GameObject MuzzleFlash;
	public AudioClip shootSound;
	private AudioSource source;
	private float shootVol = 0.475f;
	private RaycastHit hit;
	private float RaycastLength = 100f;
	private int shootCost = 2;
	private GameObject player;
	private PlayerEnergy playerEnergy;
	private List<GameObject> bullets;
	private int pooledAmount = 10;

	void Start () {
		bullets = new List<GameObject>();
		for(int i = 0; i < pooledAmount; i++) {
			GameObject obj = (GameObject)Instantiate(bullet);
			obj.SetActive(false);
			bullets.Add(obj);
		}
	}
	
	void Awake () {
		source = GetComponent<AudioSource>();
		player = GameObject.FindGameObjectWithTag("Player");
		playerEnergy = player.GetComponent<PlayerEnergy>();
	}

	void Update () {	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// This is 3D physics, so the shoot button needs a 3D collider, and hits farther than 100
		// units are ignored.
		if (Physics.Raycast(ray,out hit, RaycastLength)) {
			if(Input.GetMouseButtonDown(0) && hit.collider.tag == "shoot") {
				playerEnergy.EnergyDecrease(shootCost);
				source.PlayOneShot(shootSound, shootVol);
				MuzzleFlash.SetActive(true);

				// The pool never grows: if all ten bullets are still active, none is fired,
				// although energy, sound and flash are already spent.
				for(int i = 0; i < bullets.Count; i++) {
					if(!bullets[i].activeInHierarchy) {
						bullets[i].transform.position = barrel.position;
						bullets[i].transform.rotation = barrel.rotation;
						bullets[i].SetActive(true);
						break;
					}
				}
			}
		}	
	}
}
