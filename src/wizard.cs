/*
 * Enemy that shoots toward the player. doOnStart sets stats by variant and difficulty and starts a
 * random countdown, and doOnUpdate runs that countdown only while the player is within 2 units
 * vertically. When the countdown reaches zero, fireFireball resets it, plays an attack animation
 * and launches one fireball or six lava drops toward the facing side.
 */
using UnityEngine;

public class wizard : enemy
{

    /// <summary>
    /// Counts down by 50 per second. It is reset to 100 after each shot, so about two in-range
    /// seconds pass between attacks.
    /// </summary>
    private float fireballTimer;
    public Transform fireball;
    public bool redWizard;
    public ushort wizardNumber;
    private GameObject player;
    public override void doOnStart()
    {
        // Finds the player by instance name once; doOnUpdate reads its position every frame.
        player = GameObject.Find("character(Clone)");
        // The integer Range gives 10 to 119, which staggers first shots; for example, 60 means 1.2
        // in-range seconds.
        fireballTimer = Random.Range(10, 120);
        if (!this.redWizard) 
        {
            // At difficulty 2, for example, the plain wizard gets 20 damage and 40 hp.
            this.damage = 10 + charstats.difficulty*5;
            this.hp = 30 + charstats.difficulty*5;
            this.wizardNumber = 1;
        }
        else
        {
            this.wizardNumber = 2;
            this.damage = 20 + charstats.difficulty*5;
            this.hp = 40 + charstats.difficulty*5;
            
        }
    }

    public Transform lavadrop;

    private void fireFireball()
    {
        fireballTimer = 100f;
        // If state is neither 'L' nor 'R', the timer still resets but nothing is fired.
        if (this.state == 'L')
        {
            this.GetComponent<charAnimation>().playOnce(4, 4, 2, 0, 1, 5, 30, true);
            if (!redWizard)
            {
                for (int i = 0; i < 1; i++)
                {   //since wizards are mirrored, I just reverse the fireball's orientation. It works.
                    Transform thisTransform;
                    thisTransform = Instantiate(fireball, transform.position, new Quaternion(fireball.rotation.x, 180, fireball.rotation.z, 1)) as Transform;
                    thisTransform.rigidbody.velocity = new Vector3(-100, 0, 0);
                    Physics.IgnoreCollision(this.collider, thisTransform.collider);
                }
            }
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    Transform thisTransform;
                    thisTransform = Instantiate(lavadrop, transform.position, lavadrop.rotation) as Transform;
                    thisTransform.localScale = new Vector3(0.12f, 0.12f, 0.1f);
                    // Horizontal speed runs from -80 to -21 and upward speed from 0 to 49, so the
                    // six drops scatter in an arc.
                    thisTransform.rigidbody.velocity = new Vector3(Random.Range(-80, -20), Random.Range(0, 50), 0);
                    Physics.IgnoreCollision(this.collider, thisTransform.collider);

                }
            }
        }
        else if (this.state == 'R')
        {
            this.GetComponent<charAnimation>().playOnce(4, 4, 2, 1, 1, 5, 30, true); 
            if (!redWizard)
            {
                for (int i = 0; i < 1; i++)
                {
                    Transform thisTransform;
                    thisTransform = Instantiate(fireball, transform.position, new Quaternion(fireball.rotation.x, fireball.rotation.y, fireball.rotation.z, 0)) as Transform;
                    thisTransform.rigidbody.velocity = new Vector3(100, 0, 0);
                    Physics.IgnoreCollision(this.collider, thisTransform.collider);
                }
            }
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    Transform thisTransform;
                    thisTransform = Instantiate(lavadrop, transform.position, lavadrop.rotation) as Transform;
                    thisTransform.localScale = new Vector3(0.12f, 0.12f, 0.1f);
                    thisTransform.rigidbody.velocity = new Vector3(Random.Range(20, 80), Random.Range(0, 50), 0);
                    Physics.IgnoreCollision(this.collider, thisTransform.collider);
                    
                }
            }
        }

    }
    public override void doOnUpdate()
    {
        if (fireballTimer > 0)
        {
            Vector3 pos = transform.position;
            if (Mathf.Abs(pos.y - player.transform.position.y) < 2)
            {
                // Ticks only while the player is less than 2 units above or below, so the
                // countdown stalls otherwise.
                fireballTimer -= Time.deltaTime * 50;
            }
        }
        // Once the timer has run out, the shot waits until the player is vertically aligned again.
        if (fireballTimer <= 0)
        {
            Vector3 pos = transform.position;
            if (Mathf.Abs(pos.y - player.transform.position.y) < 2)
            {
                fireFireball();
            }
        }
        // Recomputed every frame to follow movement, 0.3 below the wizard's position.
        this.collspot = new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z);
    }
}
