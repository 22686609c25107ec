/*
 * Fires pooled bullets from the barrel while the left button is held over a collider tagged shoot,
 * at most once per 0.15 seconds, playing a sound, showing the muzzle flash and spending 2 energy
 * per shot.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShootingScript : MonoBehaviour 
{
	public Transform barrel;
	public GameObject bullet, MuzzleFlash;
	public AudioClip shootSound;
	AudioSource source;
	float shootVol = 0.475f;
	float timer;
	float timeBetweenBullets = 0.15f;
	int shootCost = 2;
	RaycastHit hit;
	float RaycastLength = 100f;
	int pooledAmount = 6;
	List <GameObject> bullets;
	GameObject player;
	PlayerEnergy playerEnergy;
	
	/// <summary>
	/// Builds a pool of six inactive bullet copies once; firing reuses them instead of
	/// instantiating.
	/// </summary>
	void Start ()
	{
		bullets = new List<GameObject>();
		for(int i = 0; i <pooledAmount; i ++)
		{
			GameObject obj = (GameObject)Instantiate (bullet);
			obj.SetActive(false);
			bullets.Add (obj);
		}
	}
	
	void Awake () 
	{
		source = GetComponent<AudioSource>();
		player = GameObject.FindGameObjectWithTag("Player");
		playerEnergy = player.GetComponent<PlayerEnergy>();
	}

	void Update () 
	{
		timer += Time.deltaTime;

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
       
        if (Physics.Raycast(ray, out hit, RaycastLength) && Input.GetMouseButton(0) && timer >= timeBetweenBullets && hit.collider.tag == "shoot")
        {
			source.PlayOneShot(shootSound, shootVol);
			playerEnergy.EnergyDecrease(shootCost);
            timer = 0f;

			MuzzleFlash.SetActive(true);
			// Takes the first inactive bullet; if all six are active, the shot still costs energy
			// and plays its sound, but no bullet appears.
			for(int i = 0; i < bullets.Count; i ++)
			{
				if (bullets[i].activeInHierarchy == false)
				{
					bullets[i].transform.position = barrel.position;
					bullets[i].transform.rotation = barrel.rotation;
					bullets[i].SetActive(true);
					break;
				}
			}
		}
	}
}
