/*
 * Acts as an invisible probe child of an enemy. It stays 5 units ahead of its parent and reverses
 * the enemy when it loses all contacts or touches something above its centre. Its contact count, a
 * frame countdown and the parent's state and velocity are shared by the collision callbacks, turn
 * and Update.
 */
using UnityEngine;

public class vainukoira : MonoBehaviour {

	/// <summary>
	/// Counts current contacts. Reaching zero on exit means the probe has left all ground, and the
	/// enemy turns.
	/// </summary>
	int collisionAmount;
	enemy other;
	/// <summary>
	/// Frames to wait before turn may act. turn resets it to 4 and Update lowers it by one per
	/// frame, so a reversal can happen at most once every 4 frames.
	/// </summary>
	int delay=4;
	public string enemyName = string.Empty;
	// Use this for initialization
	void Start () {
		transform.renderer.enabled = false;
		// Requires an enemy component on the parent. Every later use of other assumes this lookup
		// succeeded.
		other = transform.parent.gameObject.GetComponent<enemy>();
		ignoreCollision ("Crate");
		ignoreCollision ("arrow");
		ignoreCollision("GameController");
		ignoreCollision("vainukoira");
		ignoreCollision("enemy");
		ignoreCollision("Item");
		ignoreCollision("bomb");
		ignoreCollision ("potion");
	}
	
	void OnCollisionEnter (Collision c) {
		collisionAmount++;
		Vector3 pos = c.transform.position;
		// A contact above the probe's centre counts as a wall and also turns the enemy.
		if(pos.y > transform.position.y)
		{
			turn();
		}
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

	void OnCollisionExit(Collision c){
		collisionAmount--;
		if(collisionAmount==0)
			turn ();
	}
	void turn(){
		if(delay == 0){
			other.GetComponent<charAnimation>().timer = 0;
			// Negating velocity reverses the parent's motion. The probe is then moved 5 units to
			// the new front side and 3 units lower.
			other.velocity *= -1;
			if(other.state == 'R'){
				transform.position = new Vector3(other.transform.position.x - 5f,other.transform.position.y-3,transform.position.z);	
				other.state = 'L';
				if(enemyName == "wizard"){
					// The third setNumbers argument is 0 when facing L and 1 when facing R. The
					// wizard variants differ from other enemies only in the second argument (4
					// instead of 2).
					other.GetComponent<charAnimation>().setNumbers(4,4,0,0,4,9);
				}
				else if(enemyName == "redwizard"){
					other.GetComponent<charAnimation>().setNumbers(4,4,0,0,4,9);
				}
				else
					other.GetComponent<charAnimation>().setNumbers(4,2,0,0,4,9);
			}
			else if(other.state == 'L'){
				transform.position = new Vector3(other.transform.position.x + 5f,other.transform.position.y-3,transform.position.z);	
				other.state = 'R';
				if(enemyName == "wizard"){
					other.GetComponent<charAnimation>().setNumbers(4,4,1,0,4,9);
				}
				else if(enemyName == "redwizard"){
					other.GetComponent<charAnimation>().setNumbers(4,4,1,0,4,9);
				}
				else
					other.GetComponent<charAnimation>().setNumbers(4,2,1,0,4,9);
			}
			delay = 4;
		}
	}
	void Update(){
		if(delay > 0){
			delay--;
		}
		Vector3 pos = gameObject.transform.position;
		// The probe rising above its parent triggers a turn, still subject to the delay.
		if(pos.y > transform.parent.gameObject.transform.position.y){
			turn ();
		}
		if(other.state == 'R'){
			// The probe copies the parent's x every frame but keeps its own y, so it can hang
			// below a ledge and lose contact.
			transform.position = new Vector3(other.transform.position.x + 5f,transform.position.y,transform.position.z);
		}
		else if(other.state == 'L'){
			transform.position = new Vector3(other.transform.position.x - 5f,transform.position.y,transform.position.z);
		}
		if(Random.Range(0,100) < 3)
		{
		}
	}

}
