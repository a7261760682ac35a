/*
 * Each frame, sets charstats.canExit from whether character(Clone), found once at start, is near.
 */
using UnityEngine;

public class exit : MonoBehaviour {
	GameObject player;
	float distance ;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("character(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
		distance = (transform.position - player.transform.position).sqrMagnitude;
		// A squared distance below 300 means within about 17.3 units.
		if (distance < 300) {
				charstats.canExit = true;
						}

		else{
			charstats.canExit=false;
		}
	}
}
