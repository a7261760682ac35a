using UnityEngine;

/// <summary>
/// Base enemy behaviour: it walks at a set horizontal velocity, takes damage from attack triggers
/// and from stomps, gets knocked back and stunned, and dies with particles, sounds and a chance of
/// an item drop. Subclasses hook in through doOnStart, doOnCollEnter, doOnUpdate and doOnDeath.
/// Each hit sets knockbacktimer and stuntimer, which Update counts down, holding off the walking
/// velocity while stunned. collspot, refreshed each frame by doOnUpdate, is compared with the
/// player's position to tell a stomp from side contact.
/// </summary>
public class enemy : MonoBehaviour {

public int velocity = 11;
public char state = 'R';
public int bugtimer = 11;
//terveys
public int hp = 25;
//terveys ennen uusinta
protected int maxHp;
//miten usein vaurioita saa
protected int dmgtimer;
//aloitus tilanne
protected Vector3 startPosition;
public bool spikeball = false;
	public Vector3 collspot;
	public bool airborne = false;
	public AudioClip hit;
	public AudioClip kill;
	public AudioClip hitByJump;
	//damage menee pelaajaan
	public int damage = 10;
	public Transform blood;
	public Transform bone;
	public Transform strikeparticle;
	public Transform coin;
	public Transform item;
	
	public float stuntimer = 0f;
	public float knockbacktimer = 0f;

	public Transform damageNumber;
	private bool beingKnocked;
	
	public string id;

	//for some enemies only
	protected float xvelocity;
	public bool flying = false;

	// Use this for initialization
	void Start () {
		doOnStart();
		// Read after doOnStart, so a subclass can set hp there first.
		maxHp = hp;
		
		ignoreCollision("Crate");
		ignoreCollision("arrow");
		ignoreCollision("vainukoira");
		ignoreCollision("enemy");
		ignoreCollision("bomb");
		ignoreCollision("Item");
		ignoreCollision("potion");
		startPosition = gameObject.transform.position;
	}
	
	void ignoreCollision(string tag) {
		GameObject[] Gos= GameObject.FindGameObjectsWithTag(tag);
		foreach(GameObject g in Gos){
			if(g.GetComponent("Collider") && g != this.gameObject)
				Physics.IgnoreCollision(collider, g.collider);
		}
	}

	public virtual void doOnStart() {}
	public virtual void doOnDeath() {}

	void OnTriggerEnter(Collider c) {
		if(gameObject.name == "tentacle") {
			Destroy(c.gameObject);	
		}
		
		// Update counts these down at 20 per second, so knockback lasts 0.25 s and stun 1.25 s.
		knockbacktimer = 5;
		
		stuntimer = 25;
		// Triggers named R or L push the enemy that way with an upward boost; knockback 30 gives
		// (30, 26). beingKnocked blocks a second push until the next collision clears it, and
		// tentacles and flying enemies are never pushed.
		if(c.name == "R" && gameObject.name != "tentacle" && !beingKnocked && !flying) {
			beingKnocked = true; rigidbody.velocity = new Vector3(charstats.knockback, (16 + charstats.knockback/3f), rigidbody.velocity.z);
		} else if(c.name == "L" && gameObject.name != "tentacle" && !beingKnocked && !flying) {
			beingKnocked = true; rigidbody.velocity = new Vector3(-charstats.knockback, (16+charstats.knockback/3f), rigidbody.velocity.z);
		}
		// Float Random.Range includes its max, so min 3, max 5 and multiplier 1 roll 3.0 to 6.0,
		// truncated to 3 to 5, or 6 only at exactly 6.0.
		takeDamage((int)(Random.Range(charstats.minDamage, charstats.maxDamage+1f) * charstats.damageMultiplier), false);
	}
	
	private void spawnCoins(int amount) {
		for(int i = 0; i < amount; i++) {
			Transform thisCoin = Instantiate(coin, transform.position, coin.rotation) as Transform;
			thisCoin.name = "coin";
		}
	}

	public virtual void doOnCollEnter(Collision c) {}

	void OnCollisionEnter(Collision c) {
		beingKnocked = false;
		doOnCollEnter(c);
		
		if(c.gameObject.tag == "GameController") {
			// A stomp needs the enemy's last collspot more than 5 units below the player. With
			// Move.down set, it deals jumpDamage and bounces the player up at 85; without it, the
			// player is hurt instead.
			if (collspot.y < c.transform.position.y-5) {
				if (Move.down) {
					takeDamage((int)Mathf.Round(charstats.jumpDamage), true);
					c.gameObject.rigidbody.velocity = new Vector3(c.rigidbody.velocity.x, 85, c.rigidbody.velocity.z);
				} else {
					GameObject.Find("character(Clone)").GetComponent<charstats>().takeDamage(damage, true, true);
				}
			}
		}
	}

	void OnCollisionStay(Collision c) {
		Vector3 ppos = c.transform.position;
		// Touching something below once knockback has run out ends the stun, so the enemy resumes
		// walking after it lands.
		if(ppos.y < transform.position.y && knockbacktimer <= 0) {
			stuntimer = 0;	
		}
		
		if(c.gameObject.tag == "GameController") {	
			if (collspot.y < c.transform.position.y-5 && Move.down) {
				takeDamage((int)Mathf.Round(charstats.jumpDamage), true);
				c.gameObject.rigidbody.velocity = new Vector3(c.rigidbody.velocity.x, 85, c.rigidbody.velocity.z);
			}
		}
		
		if(c.gameObject.tag == "GameController") {
			// Contact that is not clearly from above hurts the player on every physics step it
			// lasts.
			if (collspot.y >= c.transform.position.y-5) {
				GameObject.Find("character(Clone)").GetComponent<charstats>().takeDamage(damage, true, true);
			}
		}
	}


	//Vähentää terveyttä arguments takeDamage, takenDamage, jump
	public void takeDamage(int takenDamage, bool jump = false) {
		//already dead, waiting for the destroy at the end of the frame
		if(hp <= 0) {
			// Destroy takes effect at the end of the frame, so extra hits in the same frame must
			// not spawn effects or drop loot again.
			return;
		}
		//crittikanssi
		int critChance = Random.Range(1, 101);

		Transform damageNumberClone = Instantiate(damageNumber, transform.position, damageNumber.rotation) as Transform;
		// Crit when the 1-100 roll is at most charstats.critChance, so critChance 5 means 5%; a
		// crit triples the damage taken and shows it in red and larger.
		if(critChance > charstats.critChance) {
			damageNumberClone.GetComponent<TextMesh>().text = ""+takenDamage;
		} else if(critChance <= charstats.critChance) {
			damageNumberClone.GetComponent<TextMesh>().text = "<color=red><size=20>"+(takenDamage*3)+"</size></color>";
		}
		if(gameObject.name != "tentacle") {
			damageNumberClone.rigidbody.velocity = new Vector3(Random.Range(-25, 25), Random.Range(15, 60), 0);
		}

		if(critChance > charstats.critChance) {
			hp -= takenDamage;
		} else if(critChance <= charstats.critChance) {
			hp -= takenDamage*3;
		}
	
		// Update sets the tint back to white once stuntimer has run out.
		renderer.material.color = Color.red;
		
		if(hp > 0) {
			if(jump == false) {
				audio.PlayOneShot(hit, AudioListener.volume);
			} else {
				audio.PlayOneShot(hitByJump, AudioListener.volume);
			}
			
			for(int i = 0; i < 8; i++) {
				if(!jump) {
					Instantiate(strikeparticle, transform.position, Quaternion.identity);
				}
			}
		}
			
		if(hp <= 0) {
			doOnDeath();
			
			// 3 in 100 chance of dropping an item.
			if(Random.Range(1, 101) < 4)  {
				Transform itemclone = Instantiate(item, transform.position, item.rotation) as Transform;
				itemclone.rigidbody.velocity = new Vector3(Random.Range(-50, 50), Random.Range(10, 30), 0);
			}
			
			AudioSource.PlayClipAtPoint(kill, transform.position);
			for(int i = 0; i < 25; i++) {
				Instantiate(blood, transform.position, Quaternion.identity);
			}
			// Spawns 1 to 3 bones, since the int Random.Range excludes 4.
			for(int i = 0, bones = Random.Range(1, 4); i < bones; i++) {
				Instantiate(bone, transform.position, Quaternion.identity);
			}
			Destroy(gameObject);
		}	
	}
	
	public virtual void doOnUpdate() {
		// collspot is set only here, so an override that does not call this one leaves it
		// unchanged.
		collspot = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}
	
	void Update () {
	
	if(knockbacktimer > 0) {
		knockbacktimer -= Time.deltaTime * 20;	
	}
	
	if(stuntimer > 0) {
		stuntimer -= Time.deltaTime * 20;
	}
	
	// Beholders, tentacles and spikeballs keep whatever velocity they have; the rest keep theirs
	// while stunned, so a knockback push is not overwritten by walking.
	if(transform.name != "beholder(Clone)" && transform.name != "tentacle" && spikeball == false) {
		if(stuntimer <= 0) {
		rigidbody.velocity = new Vector3(velocity, rigidbody.velocity.y, rigidbody.velocity.z);
		} else if(stuntimer > 0) {
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z);
		}
	}
	
	if(stuntimer <= 0) {
		renderer.material.color = Color.white;
	}
	doOnUpdate();
		
	}
}
