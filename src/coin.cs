/*
 * A coin that ignores the player's collider for a short delay, then on contact adds 1 + difficulty
 * coins, heals by coinHealing clamped to maxhp, plays a sound and destroys itself.
 */
using UnityEngine;

public class coin : powerup {
	//coin
	public AudioClip coinClip;
	public float timer;
	public override void doOnStart(){
		timer = 3;
		Physics.IgnoreCollision (transform.collider, GameObject.FindWithTag ("GameController").collider);
		// Only objects named "coin", as chests name them, get a random burst velocity.
		if (transform.name == "coin") {
						rigidbody.velocity = new Vector3 (Random.Range (-75, 75), Random.Range (10, 60), 0);
				}
	}
	void OnCollisionEnter(Collision c ){
		if (c.gameObject.tag == "GameController" && timer<=0) {
						charstats.amountCoins+=1+charstats.difficulty;
			if(charstats.coinHealing>0){
				charstats.hp+=charstats.coinHealing;
				charstats.displayChangedHealth(2);
				if(charstats.hp>charstats.maxhp){
					charstats.hp=charstats.maxhp;
				}
			}
						AudioSource.PlayClipAtPoint (coinClip, transform.position);
				
						Destroy (gameObject);
				}
		}

	void Update(){
		if (timer > 0) {
			// A timer of 3 drained at 10 per second ends after about 0.3 seconds. Setting it to
			// -200 then makes the collision re-enable run only once.
			timer-= Time.deltaTime*10;
		} else if (timer <= 0&&timer>-100) {
			timer=-200;
			Physics.IgnoreCollision (transform.collider, GameObject.FindWithTag ("GameController").collider,false);
		}
	}
}
