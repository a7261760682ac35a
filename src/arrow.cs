/*
 * Shared projectile behaviour. Awake sets damage from id and difficulty and stops the projectile
 * colliding with enemies, pickups and other projectiles. On its first contact it damages the
 * character if the GameController-tagged object was hit, throws two splinters when isBomb is set,
 * and destroys itself. If it never touches anything, timer removes it.
 */
using UnityEngine;

public class arrow : MonoBehaviour {
    public int damage;
    public string id = "";
    public float timer = 350f;
    public bool isBomb = false;
    public Transform splinter;
    // Use this for initialization
    void Awake()
    {
        if (id == "arrow")
        {
            // Each known id adds 5 per difficulty level to its base. At difficulty 2 an arrow
            // deals 25, while an unknown id deals a flat 20.
            damage = 15 + (charstats.difficulty * 5);
        } else if (id == "birdpoo")
        {
            damage = 25 + (charstats.difficulty * 5);
        }
        else if (id == "fireball")
        {
            damage = 30 + (charstats.difficulty * 5);
        }
        else if (id == "pearl")
        {
            damage = 20 + (charstats.difficulty * 5);
        }
        else
        {
            damage = 20;
        }
        ignoreCollision("vainukoira");
        ignoreCollision("enemy");
        ignoreCollision("arrow");
        ignoreCollision("Item");
        ignoreCollision("potion");
        ignoreCollision("bomb");
        ignoreCollision("Crate");
        ignoreCollision("Untagged");
        // Only bombs keep colliding with unbreakable objects, so they burst on them.
        if (!isBomb)
        {
            ignoreCollision("unbreakable");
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
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "GameController")
        {
            // Damage goes to the object found by this name, not to the collided object.
            GameObject.Find("character(Clone)").GetComponent<charstats>().takeDamage(damage,true,true);
        }
        if (isBomb)
        {
            for (int i = 0; i < 2; i++)
            {
                Transform thisSplinter = Instantiate(splinter, transform.position, splinter.rotation) as Transform;
                thisSplinter.rigidbody.velocity = new Vector3(Random.Range(-50,50), Random.Range(10,40), 0);
            }
        }
            Destroy(this.gameObject);
    }
	// Update is called once per frame
	void Update ()
    {
        // 350 at 20 per second gives a lifetime of 17.5 seconds.
        timer -= Time.deltaTime * 20;
        if(timer <= 0) { Destroy(this.gameObject); }
	}
}
