/*
 * Boss that flies between five fixed points and picks a new one on each arrival. Its attack
 * depends on the leg it is flying or on where it stops. doOnUpdate steers toward target every
 * frame. Top-to-top legs may drop bombs and vertical legs fire pearl bursts. Arriving at
 * keskikohta starts a spiral of bullets that runs until shotamount is used up. Health scales with
 * difficulty and is drawn by OnGUI, and death ends the level through Move.exit.
 */
using UnityEngine;

public class beholder : enemy {
    public Transform bossbullet;
    public Transform bossbomb;
    public Transform pearl;
    public float beholderSpeed = 120;
    int colltimer;
    public Texture2D bossHealth, bosseye;
    /// <summary>
    /// All points share depth 60. x 35 or 255 and y -20 or -150 form the corners, with keskikohta
    /// between them.
    /// </summary>
    Vector3 topleft = new Vector3(35, -20, 60);
    Vector3 topright = new Vector3(255, -20, 60);
    Vector3 keskikohta = new Vector3(145, -80, 60);
    Vector3 bottomleft = new Vector3(35, -150, 60);
    Vector3 bottomright = new Vector3(255, -150, 60);

    public Vector3 target;
    public Vector3 previousTarget;

    float shoottimer = 3;
    /// <summary>
    /// Each shot lowers this with a 21 in 101 chance, so a spiral lasts about 290 shots on average.
    /// </summary>
    int shotamount = 60;
    private int[] shootdirections = new int[] { -50, -25, 0, 25, 50 };
    private float angle = 0;

    private int ammoAmount = 0;
    private int cappedDifficulty;

    void OnGUI()
    {
        // The bar's width is the hp fraction of the screen width minus 80; at half health on an
        // 800-wide screen it is 360.
        GUI.DrawTexture(new Rect(60, Screen.height - 50, (float)hp / maxHp * (Screen.width - 80), 25), bossHealth);
        GUI.DrawTexture(new Rect(20, Screen.height - 50 - 10, 40, 40), bosseye);
    }

    /// <summary>
    /// Repeats until the point differs from the current one. Random.Range(1, 10) gives 1 to 9, so
    /// each corner has two cases and is twice as likely as keskikohta.
    /// </summary>
    void randomTarget()
    {
        previousTarget = target;
        while (target == previousTarget)
        {
            switch (Random.Range(1, 10))
            {
                case 1:
                    target = topleft;
                    break;
                case 2:
                    target = topleft;
                    break;
                case 3:
                    target = topright;
                    break;
                case 4:
                    target = topright;
                    break;
                case 5:
                    target = keskikohta;
                    break;
                case 6:
                    target = bottomleft;
                    break;
                case 7:
                    target = bottomleft;
                    break;
                case 8:
                    target = bottomright;
                    break;
                case 9:
                    target = bottomright;
                    break;
            }
        }
    }

    float degToRad(float deg)
    {
        if (deg >= 360) { deg = deg - 360; }
        return deg * (Mathf.PI / 180);
    }

    public override void doOnDeath()
    {
        Move.exit();
    }
    void circleShoot()
    {
        rigidbody.velocity = Vector3.zero;
        // Zero marks a new spiral, which gets a random starting angle and a size of 60 to 130.
        if (angle == 0) { angle = Random.Range(0.0f, 2 * Mathf.PI); }
        if (ammoAmount == 0) { ammoAmount = Random.Range(60, 131); }
        if (shoottimer > 0) { shoottimer -= Time.deltaTime * 30; }
        if (shoottimer <= 0)
        {
            if (Random.Range(0, 101) <= 20) { shotamount--; }
            shoottimer = 1;
            // Each shot turns the angle by a full circle divided by a number near ammoAmount.
            // ammoAmount 100 gives steps of about 3.6 degrees.
            angle += 2 * Mathf.PI / Random.Range(ammoAmount - 8, ammoAmount + 8);
            float upspeed = Mathf.Sin(angle) * Random.Range(50 + cappedDifficulty * 2, 110 + cappedDifficulty * 2);
            float sideSpeed = Mathf.Cos(angle) * Random.Range(50 + cappedDifficulty * 2, 110 + cappedDifficulty * 2);
            Transform bullet = Instantiate(bossbullet, new Vector3(transform.position.x, transform.position.y + 9, 59.98f), bossbullet.rotation) as Transform;
            Physics.IgnoreCollision(this.collider, bullet.collider);
            bullet.rigidbody.velocity = new Vector3(sideSpeed, upspeed, 0);
            // Resetting these and picking a new target makes the boss leave keskikohta.
            if (shotamount <= 0)
            {
                ammoAmount = 0;
                shotamount = 60;
                angle = 0;
                randomTarget();
            }
        }
    }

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

    void doAction()
    {
        // At keskikohta the boss keeps shooting each frame until circleShoot picks a new target;
        // any other arrival picks one at once.
        if (target == keskikohta && Vector3.Distance(transform.position, target) < 2)
        {
            circleShoot();
        }
        else
        {
            randomTarget();
        }
    }

    void dropBomb()
    {
        if (Random.Range(0, 101) <= 5)
        {
            Transform bomb = Instantiate(bossbomb, new Vector3(transform.position.x, transform.position.y, 59.98f), bossbomb.rotation) as Transform;
            Physics.IgnoreCollision(this.collider, bomb.collider);
        }
    }

    public override void doOnStart()
    {
        // The cap of 20 applies only to bullet speed and pearl chance; hp and damage use the raw
        // difficulty.
        if (charstats.difficulty <= 20)
        {
            cappedDifficulty = charstats.difficulty;
        } else
        {
            cappedDifficulty = 20;
        }
        // hp rises 800 per level up to 6200 at difficulty 4. Beyond that it is 6200 + 200 per
        // level, so difficulty 5 gives 7200.
        if (charstats.difficulty == 0)
        {
            hp = 3000;
        } else if (charstats.difficulty == 1)
        {
            hp = 3800;
        }
        else if (charstats.difficulty == 2)
        {
            hp = 4600;
        }
        else if (charstats.difficulty == 3)
        {
            hp = 5400;
        }
        else if (charstats.difficulty == 4)
        {
            hp = 6200;
        }
        else
        {
            hp = 6200 + (200 * charstats.difficulty);
        }
        damage = 20 + (charstats.difficulty * 5);
        ignoreCollision("unbreakable");
        ignoreCollision("arrow");
        target = topright;
    }

    void shootPearls()
    {
        if (target == topleft || target == bottomleft)
        {
            // On the left side pearls spray rightward at 270 to 449 degrees, with chance 10 +
            // cappedDifficulty/4 in 100 per frame. On the right they spray leftward at 90 to 269
            // degrees, with chance 4 + cappedDifficulty.
            if (Random.Range(1, 101) <= (10 + (cappedDifficulty / 4)))
            {
                for (int i = 0; i < 4; i++)
                {
                    float dir = Random.Range(270, 450);
                    Transform eyepearl = Instantiate(pearl, new Vector3(transform.position.x, transform.position.y, 59.97f), pearl.rotation) as Transform;
                    Physics.IgnoreCollision(this.collider, eyepearl.collider);
                    eyepearl.rigidbody.velocity = new Vector3(Mathf.Cos(degToRad(dir)) * Random.Range(70, 115), Mathf.Sin(degToRad(dir)) * Random.Range(70, 115), 0);
                }
            }
        }
        else if (target == topright || target == bottomright)
        {
            if (Random.Range(1, 101) <= (4 + cappedDifficulty))
            {
                for (int i = 0; i < 4; i++)
                {
                    float dir = Random.Range(90, 270);
                    Transform eyepearl = Instantiate(pearl, new Vector3(transform.position.x, transform.position.y, 59.97f), pearl.rotation) as Transform;
                    Physics.IgnoreCollision(this.collider, eyepearl.collider);
                    eyepearl.rigidbody.velocity = new Vector3(Mathf.Cos(degToRad(dir)) * Random.Range(70, 115), Mathf.Sin(degToRad(dir)) * Random.Range(70, 115), 0);
                }
            }
        }
    }

    void moveAndAttack()
    {
        // Each frame on these legs drops a bomb with a 6 in 101 chance.
        if(target == topleft && previousTarget == topright || target == topright && previousTarget == topleft) //which means middle
        {
            dropBomb();
        }

        if (target == bottomleft && previousTarget == topleft ||
            target == topleft && previousTarget == bottomleft ||
            target == bottomright && previousTarget == topright ||
            target == topright && previousTarget == bottomright) //shoot pearls when moving
        {
            shootPearls();
        }
    }
	public override void doOnUpdate()
    {
        // Velocity is rebuilt every frame toward target, so arrival is detected within 2 units
        // rather than exactly.
        rigidbody.velocity = (target - transform.position).normalized * beholderSpeed;
        moveAndAttack();
        if (Vector3.Distance(transform.position,target) < 2) { doAction(); }
        if (colltimer > 0) { colltimer--; }
        collspot = new Vector3(transform.position.x, transform.position.y + 10, transform.position.z);
	}
}
