/*
 * Drives the player from the arrow keys, Z and A each frame, setting rigidbody velocity, animation
 * numbers, ladder climbing, jumps, fall damage and level exit. Much of the state is public static,
 * so cameramove, charstats and other scripts read or reset it. The collision callbacks refill
 * jumps and set isgrounded. Update counts down timers, applies input and, once fade reports done,
 * loads the next scene. exit() starts the closing fade, and alreadyExiting makes that happen only
 * once per scene.
 */
using UnityEngine;

public class Move : MonoBehaviour {
    /// <summary>
    /// Counts down while the player falls faster than 10. If it has reached zero when the player
    /// lands on a Floor, the landing costs a tenth of current hp. Otherwise it is reset to 50.
    /// </summary>
    private float falltimer = 50f;

    private int movementSpeed = 65;

    public static bool isgrounded = true;

    public static bool down = false;

    public static bool stop = false;

    public static string direction = "R";

    public static string lookdirection = "R";

    public static bool airborne = false;

    public AudioClip jumpClip;

    /// <summary>
    /// While true, Update forces jumps to 0 and the arrow keys neither steer nor stop the player.
    /// </summary>
    public static bool flyingFromDamage = false;

    public static bool ladder = false;

    public static bool climbmode = false;

    public static string previousLevel = "cavern";

    public static bool alreadyExiting = false;

    private int climbspeed = 0;

    public static int colltimer = 4;

    public static bool colliding = false;
    public static int collisions = 0;

    public static float verticalSpeed;
    float jumpResetTimer;

    /// <summary>
    /// Makes physics skip contacts between this collider and every other object with the tag that
    /// has a collider. Only objects that exist at call time are affected.
    /// </summary>
    void ignoreCollision(string tag)
    {
        GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
        foreach (GameObject obj in objects)
        {
            if (obj.GetComponent("Collider") && (obj != this.gameObject))
            {
                Physics.IgnoreCollision(collider, obj.collider);
            }
        }
    }
	
    /// <summary>
    /// jumpResetTimer keeps OnCollisionStay from refilling jumps just after take-off, while the
    /// floor is still touched. Scrolling stays blocked until a contact permits it again. Upward
    /// speed grows with the square root of jumpHeight, so jumpHeight 4 gives 300.
    /// </summary>
    void jump()
    {
        jumpResetTimer = 5;
        cameramove.scrollingPermitted = false;
        climbmode = false;
        this.audio.PlayOneShot(jumpClip, AudioListener.volume);
        charstats.jumps--;
        isgrounded = false;
        airborne = true;
        rigidbody.velocity = new Vector3(rigidbody.velocity.x, 150 * Mathf.Sqrt(charstats.jumpHeight), rigidbody.velocity.z);
    }
	void OnCollisionEnter(Collision theCollision)
	{
		// Enemy and arrow contacts leave flyingFromDamage as it is; any other contact clears it
		// once colltimer has run out.
		if (theCollision.gameObject.tag == "enemy" || theCollision.gameObject.tag == "arrow") {} //nothing :(
		else if (colltimer <= 0) {flyingFromDamage = false;}
		
		Vector3 locationOfOtherObject = theCollision.transform.position;
        // Only objects whose centre is lower than 5 above the player's centre count as ground.
        if (locationOfOtherObject.y < transform.position.y + 5)
        {
            //if the player collides with something other than an enemy, he can jump if next to the object he collided with
            //annoying if enemies do so
            if (theCollision.gameObject.tag != "enemy")
            {
                // The horizontal limit of 7 means objects whose centre is off to the side, such as
                // walls, give no jump.
                if (Mathf.Abs(locationOfOtherObject.x - transform.position.x) < 7)
                {
                    cameramove.scrollingPermitted = true;
                    charstats.jumps = 1 + charstats.jumpBonus;
                }
            }
            else //if enemy, permit jump
            {
                charstats.jumps = 1 + charstats.jumpBonus;
            }
            isgrounded = true;
            // Example: at hp 80 a hard landing costs 8, taken through takeDamage.
            if (falltimer <= 0 && theCollision.gameObject.tag == "Floor" && !climbmode)
            {
                GetComponent<charstats>().takeDamage(charstats.hp / 10, false, true);
            }
            if (airborne)
            {
                airborne = false;
            }
        }
    }
    void OnCollisionStay(Collision theCollision)
    {
        Vector3 locationOfOtherObject = theCollision.transform.position;
        if (locationOfOtherObject.y < transform.position.y + 5) //if the collided object is not in the air
        {
            //floor must be touched at all times in order to jump
            //this allows jumping after the scroll timer has ticked so you can escape instakill floors
            if (theCollision.gameObject.tag != "enemy")
            {
                // Unlike OnCollisionEnter, this refill also waits for jumpResetTimer. jump() sets
                // it to 5 and Update drains it at 20 per second, so the wait is about 0.25 s.
                if (Mathf.Abs(locationOfOtherObject.x - transform.position.x) < 7 && jumpResetTimer <= 0)
                {
                    cameramove.scrollingPermitted = true;
                    charstats.jumps = 1 + charstats.jumpBonus;
                }
            }
            else
            {
                charstats.jumps = 1 + charstats.jumpBonus;
            }
        }

        if (theCollision.gameObject.tag == "enemy" || theCollision.gameObject.tag == "arrow") {} //nothing :(
        else
        {
            if (colltimer <= 0)
            {
                flyingFromDamage = false;
            }
        }
    }
	
    /// <summary>
    /// Clears the exit state left from the previous scene, starts a fade toward transparent black
    /// and stops collisions with crates.
    /// </summary>
    void Start()
    {
        alreadyExiting = false;
        previousLevel = "cavern";
        GameObject.Find("scripts").GetComponent<fade>().StartFade(new Color(0, 0, 0, 0), 3, false);
        ignoreCollision("Crate");
    }
    /// <summary>
    /// Static, so beholder can end the level on its death. The first call records
    /// generate.levelTheme and fades to black; later calls do nothing until Start clears
    /// alreadyExiting.
    /// </summary>
    public static void exit()
    {
        if (!alreadyExiting)
        {
            previousLevel = generate.levelTheme;
            GameObject.Find("scripts").GetComponent<fade>().StartFade(new Color(0, 0, 0, 1), 3, true);
            alreadyExiting = true;
        }
    }
	void FixedUpdate()
	{
        // Adds 6 of downward speed per physics step, capped at a fall speed of 125. Skipped while
        // climbing, fading or exiting.
        if (!climbmode && !charstats.alreadyFading && !Move.alreadyExiting)
        {
            rigidbody.velocity = new Vector3(rigidbody.velocity.x, Mathf.Max(rigidbody.velocity.y - 6f, -125f), rigidbody.velocity.z);    
                //seems that it goes down faster with lower framerate, hence the limit on -6 so it doesn't get ridiculous
        }
	}

    void Update()
    {
        if (jumpResetTimer > 0)
        {
            jumpResetTimer -= Time.deltaTime * 20;
        }
        if (colltimer > 0) { colltimer--; }
        // Climbing keeps one jump available and replaces all velocity with climbspeed, so sideways
        // motion stops on a ladder.
        if (flyingFromDamage) { charstats.jumps = 0; }
        else if (climbmode) { charstats.jumps = 1; rigidbody.velocity = new Vector3(0, climbspeed, 0); }
        rigidbody.useGravity = !climbmode;

        verticalSpeed = rigidbody.velocity.y;

        if (verticalSpeed < 0) { down = true; }
        if (verticalSpeed >= 0) { down = false; }
        // Draining 55 per second from 50, about 0.9 s of falling faster than 10 arms fall damage.
        if (verticalSpeed < -10 && !climbmode) { falltimer -= Time.deltaTime * 55; }
        else if (verticalSpeed >= -10 || climbmode) { falltimer = 50; }


        if (Input.GetKeyDown(KeyCode.RightArrow)) { stop = false; }
        if (Input.GetKeyDown(KeyCode.LeftArrow)) { stop = false; }
        // Right wins when both keys are held, and either key ends charstats.immunity.
        if (Input.GetKey(KeyCode.RightArrow) && !charstats.alreadyFading && !Move.alreadyExiting)
        {
            if (!flyingFromDamage)
            {
                charstats.immunity = false;
                if (direction != "R") { equippedSword.timer = 0f; }
                direction = "R"; lookdirection = "R";
                rigidbody.velocity = new Vector3(movementSpeed, rigidbody.velocity.y, rigidbody.velocity.z);
                if (!airborne)
                {
                    GetComponent<charAnimation>().setNumbers(4, 4, 0, 0, 4, 10);
                }
                else if (airborne)
                {
                    GetComponent<charAnimation>().setNumbers(4, 4, 2, 2, 1, 10); //jump animation
                }
            }
        }
         else if (Input.GetKey(KeyCode.LeftArrow) && !charstats.alreadyFading && !Move.alreadyExiting)
            {
                if (!flyingFromDamage)
                {
                    charstats.immunity = false;
                    if (direction != "L") { equippedSword.timer = 0f; }
                    direction = "L"; lookdirection = "L";
                    rigidbody.velocity = new Vector3(-movementSpeed, rigidbody.velocity.y, rigidbody.velocity.z);
                    if (!airborne)
                    {
                        GetComponent<charAnimation>().setNumbers(4, 4, 1, 0, 4, 10);
                    }
                    else if (airborne)
                    {
                        GetComponent<charAnimation>().setNumbers(4, 4, 2, 3, 1, 10);
                    }
                }
            }
            else
            {
                // With no horizontal key, horizontal and depth velocity are zeroed unless
                // flyingFromDamage, so the player stops at once.
                if (isgrounded)
                {
                    if (direction == "R")
                    {
                        GetComponent<charAnimation>().setNumbers(4, 4, 0, 0, 1, 10);
                    }
                    else if (direction == "L")
                    {
                        GetComponent<charAnimation>().setNumbers(4, 4, 1, 0, 1, 10);
                    }
                }
                if (!flyingFromDamage)
                {
                    rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);
                }
            }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            // Falling at 75 or faster blocks jumping unless ladder is set; at -80 the jump is
            // refused off a ladder and allowed on one.
            if (!(verticalSpeed <= -75 && !ladder))
            {
                if (!charstats.alreadyFading && !Move.alreadyExiting && charstats.jumps > 0)
                {
                    jump();
                    if (direction == "L")
                    {
                        GetComponent<charAnimation>().setNumbers(4, 4, 2, 3, 1, 10); //no need for extra rownumbers, done by hand
                    }
                    else if (direction == "R")
                    {
                        GetComponent<charAnimation>().setNumbers(4, 4, 2, 2, 1, 10);
                    }
                }
            }
        }

        // climbspeed set below is applied to velocity at the top of the next Update, one frame
        // later.
        if (Input.GetKey(KeyCode.UpArrow) && ladder && !climbmode)
        {
            climbmode = true;
        }

        if (Input.GetKey(KeyCode.UpArrow) && climbmode)
        {
            GetComponent<charAnimation>().setNumbers(4, 4, 3, 0, 2, 10);
            climbspeed = 60;
        }
        else if (Input.GetKey(KeyCode.DownArrow) && climbmode)
        {
            GetComponent<charAnimation>().setNumbers(4, 4, 3, 0, 2, 10);
            climbspeed = -60;
        }
        else if (climbmode)
        {
            GetComponent<charAnimation>().setNumbers(4, 4, 3, 0, 1, 10);
            climbspeed = 0;
        }

        if (!ladder)
        {
            climbmode = false;
        }

        if ((Input.GetKeyDown(KeyCode.A)) && charstats.canExit && inventory.onGroundPotion == null && inventory.onGround == null)
        {
            exit();
        }

        // During a death fade or exit the player is hidden, frozen and loses its collider, so
        // nothing touches it while the screen fades.
        if (charstats.alreadyFading || alreadyExiting)
        {
            GetComponent<MeshRenderer>().enabled = false;
        }
        if (charstats.alreadyFading || alreadyExiting)
        {
            rigidbody.useGravity = false;
            this.rigidbody.collider.enabled = false;
            rigidbody.velocity = Vector3.zero;
        }
        // A living player goes one dungeon level deeper. Depths 5, 10, 15, 16 and 17 load "testi"
        // instead of "maingame", and hp at or below zero loads "death".
        if (fade.doneFading)
        {
            if (charstats.hp > 0)
            {
                charstats.dungeonLevel++;
                if (universal.currentDungeonDepth == 5 || universal.currentDungeonDepth == 10 || universal.currentDungeonDepth == 15 || universal.currentDungeonDepth == 16 || universal.currentDungeonDepth == 17)
                {
                    Application.LoadLevel("testi");
                } else
                Application.LoadLevel("maingame");
            }
            else { Application.LoadLevel("death"); }
        }
        // Cleared every frame, so climbing continues only if ladder is true again at the next
        // Update's checks.
        ladder = false;
    }
}
