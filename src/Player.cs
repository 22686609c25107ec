/*
 * Moves the player right at a constant speed, tracks ground contact, and turns left clicks on
 * tagged 3D colliders into jump, hover, boost or hover-off actions. Jumps, hovers and boosts spend
 * energy through PlayerEnergy.EnergyDecrease. Each Update refreshes grounded first, then lets
 * Boosting and HoverStuff show or hide the clickable symbols, then resets and limits jumpCount,
 * and handles the click last, so all of these use this frame's ground check. The named coroutines
 * hoverTime and boostCharge end a hover or boost after a fixed delay. isHovering is static, so
 * every Player shares it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//attach to the Player
public class Player : MonoBehaviour 
{
    public bool grounded;
    public Transform groundCheck;
    float groundRadius = 0.4f;
    public LayerMask whatsGround;
    public float horizontalSpeed = 11.75f;
    public float upSpeed = 9f;
    public bool canJump = true;
    public int jumpCount;
    int jumpCost = 5;

    public GameObject engine;
    public GameObject jumpEngine;

    int hoverCost = 25;
    public static bool isHovering;
    public int hoverCount;

    int boostCost = 5;
    float boostSpeed = 11f;
    public int boostCount;
    public bool boostActive;

    GameObject player;
    PlayerEnergy playerEnergy;
    Transform playerTransform;
    Rigidbody2D playerRigidbody2D;

    public GameObject HoverEffect;
    float HoverTimeLimit = 2.75f;

    float BoostTime = 0.95f;
    public GameObject BoostAnimation;

    public AudioClip Warp;
    float warpVol = 0.35f;
    public AudioClip JumpSound;
    float jumpVol = 0.385f;
    AudioSource source;

    GameObject boostSymbol;
    GameObject hoverSymbol;
    GameObject hoverOffSymbol;

    RaycastHit hit;
    float rayCastLength = 100f;

    void Awake()
    {
        // FindGameObjectWithTag returns null when no object has the tag, so the player and the
        // three symbol objects must exist in the scene or later calls on them throw.
        source = GetComponent<AudioSource>();
        player = GameObject.FindGameObjectWithTag("Player");
        playerEnergy = player.GetComponent<PlayerEnergy>();

        boostSymbol = GameObject.FindGameObjectWithTag("EXO_Boost");
        hoverSymbol = GameObject.FindGameObjectWithTag("EXO_Hover");
        hoverOffSymbol = GameObject.FindGameObjectWithTag("EXO_HoverOff");

        engine.SetActive(true);
        jumpEngine.SetActive(false);
        // Resetting the shared static flag here clears any hover left set when the scene starts.
        isHovering = false;

        playerTransform = transform;
        playerRigidbody2D = rigidbody2D;
    }

    void Start()
    {
        source.PlayOneShot(Warp, warpVol);
    }

    IEnumerator hoverTime()
    {
        isHovering = true;

        yield return new WaitForSeconds (HoverTimeLimit);

        isHovering = false;
        StopCoroutine("hoverTime");
    }

    void HoverStuff ()
    {
        if (isHovering)
        {
            // A kinematic body ignores gravity and forces, so the player holds its height during
            // the hover while Update's Translate still carries it forward.
            playerRigidbody2D.isKinematic = true;

            hoverSymbol.GetComponent<Collider>().enabled = false;
            hoverSymbol.GetComponent<SpriteRenderer>().enabled = false;
            hoverOffSymbol.GetComponent<Collider>().enabled = true;
            hoverOffSymbol.GetComponent<SpriteRenderer>().enabled = true;

            // Forcing jumpCount to 2 makes Update set canJump false, so no jump is possible while
            // hovering, or after the hover until landing resets jumpCount to 0.
            jumpCount = 2;

            HoverEffect.SetActive(true);
            engine.SetActive(false);
        }

        if (!isHovering)
        {
            playerRigidbody2D.isKinematic = false;

            hoverOffSymbol.GetComponent<Collider>().enabled = false;
            hoverOffSymbol.GetComponent<SpriteRenderer>().enabled = false;

            HoverEffect.SetActive(false);
            engine.SetActive(true);
        }

        if (grounded)
        {
            hoverSymbol.GetComponent<Collider>().enabled = false;
            hoverSymbol.GetComponent<SpriteRenderer>().enabled = false;

            // Landing ends the hover and its timer, so the timer cannot cut short a later hover.
            isHovering = false;
            StopCoroutine("hoverTime");
        }

        // The hover symbol reappears only in the air, when not hovering and before any hover this
        // airborne stretch; landing resets hoverCount, so one hover is allowed per time in the
        // air.
        if (!grounded && !isHovering && hoverCount < 1)
        {
            hoverSymbol.GetComponent<Collider>().enabled = true;
            hoverSymbol.GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    #region BOOST STUFF
    IEnumerator boostCharge()
    {
        yield return new WaitForSeconds (BoostTime);
        BoostAnimation.SetActive(false);
        boostCount = 0;
        StopCoroutine("boostCharge");
    }

    void Boosting ()
    {
        // The two conditions are exact opposites, so each frame exactly one branch runs: the boost
        // symbol is clickable only on the ground with no boost still charging.
        if (boostCount >= 1 || !grounded)
        {
            boostActive = false;
            boostSymbol.GetComponent<Collider>().enabled = false;
            boostSymbol.GetComponent<SpriteRenderer>().enabled = false;
        }

        if (boostCount < 1 && grounded)
        {
            boostActive = true;
            boostSymbol.GetComponent<Collider>().enabled = true;
            boostSymbol.GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    #endregion
    void Jump ()
    {
        source.PlayOneShot(JumpSound, jumpVol);
        playerEnergy.EnergyDecrease(jumpCost);
        playerRigidbody2D.velocity = new Vector2(playerRigidbody2D.velocity.x, upSpeed);
        jumpEngine.SetActive(true);
        jumpCount++;
    }

    void Update () 
    {
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatsGround);

        playerTransform.Translate (new Vector2 (horizontalSpeed,0) * Time.deltaTime);

        Boosting();
        HoverStuff();

        if (grounded)
        {
            hoverCount = 0;
            jumpCount = 0;
        }

        // Leaving the ground without jumping, for example off a ledge, counts as the first jump,
        // so one air jump remains: 0 becomes 1, a click makes it 2, and canJump turns false.
        if (!grounded && jumpCount == 0)
        {
            jumpCount = 1;
        }

        if (jumpCount >= 2)
        {
            canJump = false;
        }

        if (jumpCount < 2)
        {
            canJump = true;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Clicks count only on the press frame and only if the cursor ray hits a 3D collider
        // within 100 units. Hover and boost clicks are not checked against their counters here;
        // they happen only while HoverStuff or Boosting keep that symbol's collider enabled.
        if (Physics.Raycast(ray, out hit, rayCastLength)&&Input.GetMouseButtonDown(0))
        {
            if (canJump == true && hit.collider.tag == "jump")
            {
                grounded = false;
                Jump();
            }
            if (hit.collider.tag == "EXO_Hover")
            {
                hoverCount++;
                // Started by name so that StopCoroutine("hoverTime") on hover-off or landing can cancel it.
                // Unity stops a coroutine by name only if it was started by name.
                StartCoroutine("hoverTime");
                playerEnergy.EnergyDecrease(hoverCost);              
            }
            if (hit.collider.tag == "EXO_Boost")
            {
                BoostAnimation.SetActive(true);
                // Replaces horizontal velocity with boostSpeed and keeps vertical velocity;
                // Translate in Update still adds horizontalSpeed on top.
                playerRigidbody2D.velocity = new Vector2(boostSpeed, playerRigidbody2D.velocity.y);
                boostCount++;
                playerEnergy.EnergyDecrease(boostCost);
                StartCoroutine("boostCharge");
            }
            if (hit.collider.tag == "EXO_HoverOff")
            {
                isHovering = false;
                StopCoroutine("hoverTime");
            }
        }
    }
}
