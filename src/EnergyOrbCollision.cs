/*
 * Gives the player energy when an object tagged Player enters this orb's trigger, plays a sound,
 * and hides the orb. Awake and Start collect the references the trigger handler relies on: the
 * tagged player's PlayerEnergy, and this orb's AudioSource, SpriteRenderer and Collider2D.
 */
using UnityEngine;

public class EnergyOrbCollision : MonoBehaviour {

    private int energyRestore = 100;
    private GameObject player;
    private PlayerEnergy playerEnergy;
    private Collider2D energyCollider;
    private SpriteRenderer OrbRenderer;
    public AudioClip EnergySound;
    private float energySoundVol = 0.5f;

    private AudioSource source;
    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerEnergy = player.GetComponent<PlayerEnergy>();
        source = GetComponent<AudioSource>();
    }

    // when script loaded
    void Start () {
        energyCollider = GetComponent<Collider2D>();
        OrbRenderer = GetComponent<SpriteRenderer>();
	}

    void OnTriggerEnter2D(Collider2D Player)
    {
        if (Player.gameObject.tag == "Player")
        {
            source.PlayOneShot(EnergySound, energySoundVol);
            OrbRenderer.enabled = false; // disable sprite
            // Turning the collider off stops further triggers, so the pickup cannot fire again
            // while it stays off.
            energyCollider.enabled = false; // disable collider
            playerEnergy.EnergyIncrease(energyRestore); // increase player ship energy
        }
    }
}
