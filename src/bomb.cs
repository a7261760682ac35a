/*
 * Timed bomb that, after fuse frames, spawns an explosion scaled by charstats.bombRadius and
 * removes itself. With charstats.bombCurse each explosion has a 4 in 5 chance to throw another
 * bomb with fuse 120. That bomb can chain in turn.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
    public Transform explosion;
    public Transform cursebomb;
    public int fuse = 50;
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
	// Use this for initialization
	void Start () {
        ignoreCollision("GameController");
        ignoreCollision("enemy");
        ignoreCollision("Item");
        ignoreCollision("bomb");
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Counted in frames, so the delay follows the frame rate.
        fuse--;
        if (fuse <= 0)
        {
            Transform obj = Instantiate(explosion, transform.position, explosion.rotation) as Transform;
            // bombRadius 250 gives scale 1, and 500 doubles the explosion's size.
            obj.localScale = new Vector3(charstats.bombRadius / 250f, charstats.bombRadius / 250f, 1);
            if (charstats.bombCurse && Random.Range(1,6) > 1)
            {
                Transform curse = Instantiate(cursebomb, transform.position, cursebomb.rotation) as Transform;
                curse.GetComponent<bomb>().fuse = 120;
                curse.rigidbody.velocity = new Vector3(Random.Range(-150, 150), Random.Range(25, 75), 0);
            }
            Destroy(this.gameObject);
        }
	}
}
