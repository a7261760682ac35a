/*
 * A heart pickup with a 5 in 100 chance of being gold, which shows a different animation row;
 * touching the GameController-tagged object heals the player and destroys the pickup.
 */
using UnityEngine;

public class healthcollect : powerup {
	
	private int random;
	private bool goldHeart;

	public override void doOnStart(){
		random = Random.Range(1, 101);
			if(random <= 5){
				goldHeart = true;
			}
		
		if(!goldHeart){
			GetComponent<charAnimation>().setNumbers(4, 2, 0, 0, 4, 10);
		}
		else {
			GetComponent<charAnimation>().setNumbers(4, 2, 1, 0, 4, 10);
		}
	}
	

	void OnCollisionEnter (Collision c) {
		
		if(c.gameObject.tag == "GameController") {
			
			charstats.displayChangedHealth(2);
			
			if(!goldHeart){
				// Integer heal: maxhp 100 adds 16 here, or 50 for gold, before the clamp below.
				charstats.hp = charstats.hp + (charstats.maxhp/6);
			}
			else if(goldHeart){
				charstats.hp = charstats.hp + (charstats.maxhp/2);
			}
			
			if(charstats.hp > charstats.maxhp) {
				charstats.hp = charstats.maxhp;
			}
			
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
