using UnityEngine;

public class key : powerup {
	
	public AudioClip keyClip;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter (Collision c) {
		
		if(c.gameObject.tag == "GameController") {
			
			charstats.amountKeys ++;
			
			AudioSource.PlayClipAtPoint(keyClip, transform.position);
			
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
