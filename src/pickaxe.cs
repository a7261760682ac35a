/*
 * A short-lived projectile that ignores the colliders of objects with four tags present at start.
 * When it hits a Floor-tagged object, it spawns four flyingDirt copies, plays a sound and destroys
 * that object. It destroys itself on any collision or when its timer runs out.
 */
using UnityEngine;

public class pickaxe : MonoBehaviour {
	
	public Transform flyingDirt;
	
	public AudioClip mine;
	
	float timer = 10;

	// Use this for initialization
	void Start () {
		ignoreCollision("vainukoira");
		ignoreCollision("Item");
		ignoreCollision("Untagged");
		ignoreCollision("GameController");
	}
	
	void ignoreCollision(string tag){
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(tag);
		foreach(GameObject gObj in gameObjects)
		{
			// Skips objects without a collider and the pickaxe itself.
			if(gObj.GetComponent("Collider") && gObj != this.gameObject)
			Physics.IgnoreCollision(this.collider, gObj.collider);
		}
	}
	
	
	void OnCollisionEnter (Collision c) {
		if(c.gameObject.tag == "Floor"){
			for(int i = 0; i < 4; i ++){
				Instantiate (flyingDirt, c.gameObject.transform.position, flyingDirt.rotation);
			}
			
			AudioSource.PlayClipAtPoint (mine, transform.position);
			Destroy (c.gameObject);
		
		}
		Destroy (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Drains at 120 per second, so the starting 10 lasts about 0.083 s, roughly five frames at
		// 60 fps.
		timer -=  Time.deltaTime * 120;			
		if(timer <= 0) {
			Destroy (this.gameObject);
		}
		
	}
}
