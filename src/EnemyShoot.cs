/*
 * Each frame a line cast between the two sight points decides whether a Player-layer collider is
 * in view, and while it is, the enemy fires at most once every 1.4375 seconds. Shots reuse a pool
 * of four inactive bullets built in Start; each shot places a free bullet at the barrel's position
 * and rotation, then enables it along with the flash and the shot sound.
 */
using UnityEngine;
using System.Collections.Generic;
public class EnemyShoot : MonoBehaviour {
    public Transform barrel;
    public GameObject bullet;
    public GameObject flash;
    public Transform beginSight;
    public Transform endSight;
    private float _nextShot;
    private float timeBetweenShots = 1.4375f;
    public bool spotted;
    private List<GameObject> bullets;
    int pooledAmount = 4;
    public AudioClip shootSound;


    private AudioSource source;
    // Use this for initialization 
    void Awake()
    {
        source = GetComponent<AudioSource>();

    }

    void Start () {

        bullets = new List<GameObject>();

        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject obj = (GameObject)Instantiate(bullet);
            obj.SetActive(false);
            bullets.Add(obj);
        }
	}
	void RayCasting()
    {
        // Shifting 1 by the Player layer index builds a mask holding only that layer. The hit
        // result converts to true when any such collider lies between the two points.
        spotted = Physics2D.Linecast(beginSight.position, endSight.position, 1 << LayerMask.NameToLayer("Player"));
    }
	
	// Update is called once per frame
	void Update () {

        RayCasting();
        if (spotted)
        {

            if (Time.time > _nextShot)
            {
                // The timer advances even when every bullet is active, so a shot is skipped when
                // the pool is used up rather than tried again next frame.
                _nextShot = Time.time + timeBetweenShots;

                for (int i = 0; i < bullets.Count; i++)
                {
                    // A bullet counts as free once it is inactive again.
                    if (!bullets[i].activeInHierarchy)
                    {
                        flash.SetActive(true);
                        source.PlayOneShot(shootSound, 0.35f);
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
