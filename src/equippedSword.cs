/*
 * Keeps a held sword beside its parent on the side the hero faces, and shows a short swing.
 * setRotation, called from outside this class, moves the sword to a lower swing pose and sets the
 * shared static timer. Update counts that timer down and, once it reaches zero, puts the sword
 * back in its rest pose for the current Move.direction. The static right and timer fields are
 * shared by every instance.
 */
using UnityEngine;

public class equippedSword : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (transform.parent.position.x+1.44f, transform.parent.position.y+3.78f, transform.parent.position.z);
		transform.rotation = new Quaternion (2, 1, 0, 0);
	}

	public  static bool right =true;
	public static float timer;
	/// <summary>
	/// Picks the swing side from right, which Update last set from Move.direction. The pose holds
	/// until Update runs the timer out.
	/// </summary>
	public static void setRotation(Transform itemToRotate){
		timer = 2;
        if (right)
        {
            itemToRotate.transform.position = new Vector3(itemToRotate.transform.parent.position.x + 4.45f, itemToRotate.transform.parent.position.y - 2.32f, itemToRotate.transform.parent.position.z);
            itemToRotate.transform.rotation = new Quaternion(1.2f, -1, 0, 0);
        }
        else if (!right)
        {
            itemToRotate.transform.position = new Vector3(itemToRotate.transform.parent.position.x - 5.11f, itemToRotate.transform.parent.position.y - 2.32f, itemToRotate.transform.parent.position.z);
            itemToRotate.transform.rotation = new Quaternion(1.2f, 1, 0, 0);
        }
    }

	// Update is called once per frame
	void Update () {
		if (Move.alreadyExiting || charstats.alreadyFading) {
			GetComponent<MeshRenderer>().enabled=false;
				}

				if (timer > 0) {
						// At 10 units per second, a timer of 2 lasts about 0.2 seconds.
						timer -= Time.deltaTime*10;
				}
				if (Move.direction == "L") {
						right = false;
						GetComponent<charAnimation> ().setNumbers (2, 1, 0, 1, 1, 10);
						// The rest pose is reapplied only when timer is zero or below, so a swing
						// in progress is not overwritten.
						if (timer <= 0) {
				transform.position = new Vector3 (transform.parent.position.x - 1.51f, transform.parent.position.y + 3.78f, transform.parent.position.z);
			}

			if (timer <= 0) {
				transform.rotation = new Quaternion (2, -1, 0, 0);
			}
	} else if (Move.direction == "R") {
			right = true;
			GetComponent<charAnimation> ().setNumbers (2, 1, 0, 0, 1, 10);
			if (timer <= 0) {
				transform.position = new Vector3 (transform.parent.position.x + 1.44f, transform.parent.position.y + 3.78f, transform.parent.position.z);
			}
			if (timer <= 0) {
				transform.rotation = new Quaternion(2,1 , 0, 0);
			}
	}
	}
}
