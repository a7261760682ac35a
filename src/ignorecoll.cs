using UnityEngine;

public class ignorecoll : MonoBehaviour {

	// Use this for initialization
	void Start () {		
		Physics.IgnoreCollision (GameObject.FindWithTag ("GameController").collider, this.collider);
		
		Physics.IgnoreCollision (GameObject.FindWithTag ("Crate").collider, this.collider);
	}
	
	void OnCollisionEnter (Collision collision) {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
