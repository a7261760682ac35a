/*
 * Holding Down scrolls the camera 1.2 units per frame, to at most 45 below its parent, and
 * releasing snaps it back. Starting a scroll needs scrollingPermitted and a grounded,
 * non-climbing, slow-falling player. Once started, it continues regardless of those conditions.
 */
using UnityEngine;

public class cameramove : MonoBehaviour {
    public static bool scrollingPermitted = true;
    bool alreadyScrolling = false;
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKey(KeyCode.DownArrow))
        {
            if ((transform.position.y > transform.parent.position.y - 45 && scrollingPermitted && Move.airborne == false && Move.climbmode == false && Move.verticalSpeed > -15) ||
                (alreadyScrolling && transform.position.y > transform.parent.position.y - 45))
            {
                alreadyScrolling = true;
                transform.position = new Vector3(transform.position.x, transform.position.y - 1.2f, transform.position.z);
            }
        }
        else
        {
            alreadyScrolling = false;
            // Only y returns to the parent's; x and z keep their current values.
            transform.position = new Vector3(transform.position.x, transform.parent.position.y, transform.position.z);
        }
    }
}
