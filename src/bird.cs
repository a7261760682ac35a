/*
 * Bird that drops a poo instance when the player is below it and within 3 units horizontally, once
 * its timer has run out. It turns around when it touches anything but a Bullet or GameController.
 */
using UnityEngine;

public class bird : enemy {
    public Transform poo;
    GameObject player;
    float pooTimer = 50;

    public override void doOnStart()
    {
        // Finds the player once by its spawned name, and doOnUpdate relies on that lookup.
        player = GameObject.Find("character(Clone)");
        damage = 20 + (charstats.difficulty * 2);
        hp = 15 + (charstats.difficulty * 4);
    }
    public override void doOnUpdate()
    {
        collspot = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // Draining 40 per second from 50, it drops at most once per 1.25 seconds.
        pooTimer -= Time.deltaTime * 40;
        if (player.transform.position.x < transform.position.x + 3 && player.transform.position.x > transform.position.x - 3 && player.transform.position.y < transform.position.y && pooTimer <= 0)
        {
            pooTimer = 50;
            Instantiate(poo, transform.position, poo.rotation);
        }
    }

    public override void doOnCollEnter(Collision c)
    {
        if (c.gameObject.tag != "Bullet" && c.gameObject.tag != "GameController")
        {
            velocity *= -1;
            if (state == 'R')
            {
                state = 'L';
                GetComponent<charAnimation>().setNumbers(4, 2, 0, 0, 4, 3);
            }
            else if (state == 'L')
            {
                state = 'R';
                GetComponent<charAnimation>().setNumbers(4, 2, 1, 0, 4, 3);
            }
        }
    }
}
