/*
 * Drives a projectile right at a fixed speed each frame and, on touching a trigger tagged wall,
 * Ledge or Enemy, shows one of its own two pooled sparks at its position and deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class laserCollision : MonoBehaviour 
{
	float laserForce = 32.5f;
	Rigidbody2D laserRigidbody2D;
	
	public GameObject Spark;
	int pooledAmount = 2;
	List <GameObject> sparks;
	
	void Start ()
	{
		sparks = new List<GameObject>();
		for(int i = 0; i <pooledAmount; i ++)
		{
			GameObject obj = (GameObject)Instantiate (Spark);
			obj.SetActive(false);
			sparks.Add (obj);
		}
	}
	
	void OnEnable () 
	{
		laserRigidbody2D = rigidbody2D;
	}
	

	void Update () 
	{
		laserRigidbody2D.velocity = new Vector2 (laserForce, laserRigidbody2D.velocity.y);	
	}

	void OnTriggerEnter2D (Collider2D enemy)
	{
		if (enemy.gameObject.tag == "wall" || enemy.gameObject.tag == "Ledge" || enemy.gameObject.tag == "Enemy")
		{

			// If both sparks are still active, no spark appears, but the laser still deactivates.
			for(int i = 0; i < sparks.Count; i ++)
			{
				if (sparks[i].activeInHierarchy == false)
				{
					sparks[i].transform.position = gameObject.transform.position;
					sparks[i].transform.rotation = gameObject.transform.rotation;
					sparks[i].SetActive(true);
					break;
				}
			}
			gameObject.SetActive(false);
		}
	}
}
