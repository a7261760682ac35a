/*
 * Turned upside down at start, then each frame spawns a small lavapiece with 3 in 100 odds.
 * Entering any trigger removes this component, which stops the spawning.
 */
using UnityEngine;

public class lavashower : MonoBehaviour {
	
	public Transform lavapiece;

	// Use this for initialization
	void Start () {
		

		transform.Rotate(new Vector3(0, 0, 180));
		
	}
	
	void OnTriggerEnter (Collider c) {
		Destroy(this);
	}
	
	
	// Update is called once per frame
	void Update () {
		if(Random.Range(1, 101) <= 3) {
			Transform objectSpawn = Instantiate(lavapiece, transform.position, lavapiece.rotation) as Transform;		
			
			objectSpawn.localScale = new Vector3(0.12f, 0.12f, 0.10f);
			
			// Integer Random.Range gives -10 to 9.
			objectSpawn.rigidbody.velocity = new Vector3(Random.Range (-10, 10), 0, 0);	
				
		}
	}
}
