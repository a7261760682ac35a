/*
 * Trap that fires an arrow sideways every 120 frames, after a random first wait of 1 to 200 frames
 * that staggers traps. Each arrow spawns 3 units to the chosen side, ignores the trap's collider
 * and flies at 230.
 */
using UnityEngine;

public class arrowshoot : MonoBehaviour {
    public Transform arrowPrefab;
    public bool left = true;
    private int timer;
    void Start()
    {
        timer = Random.Range(1,201);
    }
	// Update is called once per frame
	void Update ()
    {
        // Counted in frames, so the firing rate follows the frame rate.
        timer--;
        if (timer <= 0)
        {
            timer = 120;
            if (left)
            {
                Transform arrow = Instantiate(arrowPrefab, new Vector3(transform.position.x - 3, transform.position.y, transform.position.z), arrowPrefab.rotation) as Transform;
                Physics.IgnoreCollision(this.collider, arrow.collider);
                arrow.rigidbody.velocity = new Vector3(-230, 0, 0);
            }
            else if (!left)
            {
                Transform arrow = Instantiate(arrowPrefab, new Vector3(transform.position.x + 3, transform.position.y, transform.position.z), new Quaternion(arrowPrefab.rotation.x, 180, 0, 0)) as Transform;
                Physics.IgnoreCollision(this.collider, arrow.collider);
                arrow.rigidbody.velocity = new Vector3(230, 0, 0);
            }
        }
	}
}
