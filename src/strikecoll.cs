/*
 * Drives a spawned slash: at start it scales the slash by charstats.strikeScale and stops it
 * colliding with objects of several tags. Each physics step moves it along its own x axis, and it
 * destroys itself after a fixed time.
 */
using UnityEngine;

public class strikecoll : MonoBehaviour {

	float timer = 0;

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(charstats.strikeScale,charstats.strikeScale,1);
		ignoreCollision ("vainukoira");
		ignoreCollision ("Floor");
		ignoreCollision ("Item");
		ignoreCollision ("Untagged");
	}
	void ignoreCollision(string tag)
	{

		GameObject[] Objects = GameObject.FindGameObjectsWithTag(tag);
		foreach (GameObject elem in Objects)
		{
			if (elem.GetComponent("Collider"))
			{
				if (elem != gameObject)
				{
					Physics.IgnoreCollision (collider, elem.collider);
				}
			}
		}
	}
	void OnCollisionEnter (Collision coll) {

	}
	void FixedUpdate()
	{
		if(transform.name == "L"|| transform.name == "R"){
			// Translate uses local space, so each slash travels in the direction its spawn
			// rotation gave it. Its step is 2.5 × attackRange per physics frame; every name branch
			// moves the same amount.
			transform.Translate(2.5f * charstats.attackRange, 0,0);
		}
		else if(transform.name == "l2"){
			transform.Translate(2.5f * charstats.attackRange,0,0);
		}
		else if(transform.name == "r2"){
			transform.Translate(2.5f * charstats.attackRange,0,0);
		}
		else{
			transform.Translate(2.5f * charstats.attackRange,0,0);
		}
		timer+=Time.deltaTime * 100;

		// The timer grows by 100 per second, so 12.5 is reached after about 0.125 s.
		if(timer >= 12.5f)
		{
			Destroy(gameObject);
		}

	}
}
