/*
 * A hero projectile that, when created, stops colliding with existing objects of several tags. It
 * then damages any enemy it hits by its damage (5 unless set) and destroys itself on any collision.
 */
using UnityEngine;

public class friendlyProjectile : MonoBehaviour {
	public int damage =5;
	void Awake(){
		ignoreCollision ("Bullet");
		ignoreCollision ("GameController");
		ignoreCollision ("arrow");
		ignoreCollision ("Item");
		ignoreCollision ("potion");
		ignoreCollision ("bomb");
		ignoreCollision ("Crate");
	}
	void ignoreCollision(string tag){
		GameObject[] all = GameObject.FindGameObjectsWithTag (tag);
		foreach (GameObject obj in all) {
						// Only objects with a collider can be ignored, and the projectile's own
						// collider is skipped.
						if (obj.GetComponent ("Collider") && obj!=gameObject) {
						Physics.IgnoreCollision (collider, obj.collider);}
				}
	}
	// Use this for initialization
	void Start () {

	}

	void OnCollisionEnter(Collision coll){
		if (coll.gameObject.tag == "enemy") {
			coll.gameObject.GetComponent<enemy>().takeDamage(damage,false);
				}
		// Runs after every contact, so the projectile is removed whether or not it hit an enemy.
		Destroy (gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
