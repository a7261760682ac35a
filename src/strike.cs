/*
 * Reads keyboard input each frame and spawns the player's attacks. C throws or drops a bomb while
 * bombs remain; with no bombs it hurls a pickaxe at a health cost. X spawns sword-slash objects.
 * Both keys share the static charstats.attackCooldown, which Update counts down before checking
 * input, and both are blocked while charstats.alreadyFading or Move.alreadyExiting is set. Move's
 * direction strings ("L"/"R") choose the spawn offset, rotation and velocity, and the charstats
 * flags tripleStrike and firemagic add angled slashes and fireballs.
 */
using UnityEngine;

public class strike : MonoBehaviour {
	public Transform attackPrefab;
	public AudioClip attack;
	public AudioClip pickaxeClip;
	public Transform bomb;
	public Transform friendlyFireball;
	/// <summary>
	/// Horizontal speed given to every fireball rigidbody; it is negated for left-facing casts.
	/// </summary>
	public int fireballSpd = 100;
	public Transform pickaxe;
	public Transform equippedWep;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The countdown runs before the input checks, so an attack can fire on the same frame the
		// cooldown reaches zero. Because the check is > 0, the value may end slightly below zero,
		// which the <= 0 tests below accept.
		if(charstats.attackCooldown > 0)
		{
			// The cooldown drains at attackSpeed units per second. For example, the 50 set by X
			// with attackSpeed 100 clears in 0.5 s.
			charstats.attackCooldown -= Time.deltaTime * charstats.attackSpeed;
		}


		// GetKeyDown fires once per press, unlike X below, which uses GetKey so that holding it
		// repeats the attack whenever the cooldown allows.
		if(Input.GetKeyDown(KeyCode.C) && charstats.attackCooldown <= 0 && !charstats.alreadyFading && !Move.alreadyExiting){
			if(charstats.amountBombs > 0){
				charstats.immunity = false;
				// Random.Range on ints excludes the upper bound, so the roll is 1..100. The bomb
				// is spent only when the roll exceeds freeBombs: with freeBombs 20, rolls 1–20
				// keep it, a 20% chance of a free bomb.
				if(Random.Range(1,101) > charstats.freeBombs){
					charstats.amountBombs--;
				}
				// A throw needs both the arrow key held and facing the same way. Any other
				// combination falls through to a plain drop that keeps the prefab's own velocity.
				if(Input.GetKey(KeyCode.LeftArrow) && Move.direction == "L"){
					Transform instance = Instantiate(bomb, transform.position, bomb.rotation) as Transform;
					// The bomb is thrown left with an upward component (-50, 15). The right throw
					// mirrors it at +50.
					instance.rigidbody.velocity = new Vector3(-50.0f,15.0f,0.0f);
				}
				else if(Input.GetKey(KeyCode.RightArrow) && Move.direction == "R"){
					Transform instance = Instantiate(bomb, transform.position, bomb.rotation) as Transform;
					instance.rigidbody.velocity = new Vector3(50.0f,15.0f,0.0f);
				}
				else{
					Instantiate(bomb, transform.position, bomb.rotation); //drop bomb
				}
			}
			else{
				// With no bombs, C throws a pickaxe and costs the player 10 damage through
				// takeDamage. If Move.direction is neither "L" nor "R", nothing is spawned and no
				// damage is taken.
				if(Move.direction == "L")
				{
					GetComponent<charstats>().takeDamage(10, false, false);
					Transform instance = Instantiate(pickaxe, transform.position, pickaxe.rotation) as Transform;
					instance.Rotate(new Vector3(0,0,0));
					instance.rigidbody.velocity = new Vector3(-200.0f,0.0f,0.0f);
					AudioSource.PlayClipAtPoint(pickaxeClip, transform.position, 1.0f);
				}else if(Move.direction == "R")
				{
					GetComponent<charstats>().takeDamage(10, false, false);
					Transform instance = Instantiate(pickaxe, transform.position, pickaxe.rotation) as Transform;
					// A 180° turn about z flips the pickaxe to face right, matching the +200 x
					// velocity.
					instance.Rotate(new Vector3(0,0,180));
					instance.rigidbody.velocity = new Vector3(200.0f,0.0f,0.0f);
					AudioSource.PlayClipAtPoint(pickaxeClip, transform.position, 1.0f);
				}
			}
		}
		if(Input.GetKey(KeyCode.X) && charstats.attackCooldown <= 0 && !charstats.alreadyFading && !Move.alreadyExiting)
		{
			charstats.immunity = false;
			// Every slash resets the cooldown to 50, so the shot rate is set only by
			// charstats.attackSpeed.
			charstats.attackCooldown = 50f;
			AudioSource.PlayClipAtPoint(attack, transform.position, 1.0f);
			// Slashes use Move.lookdirection, while bombs and pickaxes above use Move.direction.
			if(Move.lookdirection == "R")
			{
				equippedSword.setRotation(equippedWep);
				// The R and L calls differ only in the fourth argument (0 here, 1 on the left).
				GetComponent<charAnimation>().playOnce(4,4,2,0,1,4,6,true);
				// The slash spawns 5 units ahead at a fixed z of 59.98. It takes the prefab's x,
				// y, z rotation components with w forced to 0.
				Transform instance = Instantiate(attackPrefab, new Vector3(transform.position.x + 5f, transform.position.y, 59.98f), new Quaternion(attackPrefab.rotation.x, attackPrefab.rotation.y, attackPrefab.rotation.z, 0)) as Transform;
				instance.Rotate(new Vector3(0,180,180));
				// strikecoll.FixedUpdate reads this name. "R", "r1" and "r2" mark the right-side
				// slashes.
				instance.name = "R";
				// Keeps the slash from colliding with the player who cast it.
				Physics.IgnoreCollision(instance.collider, collider);
				// Triple strike adds two slashes turned 45° either side of the main one (135° and
				// 225° about z, against 180°).
				if(charstats.tripleStrike)
				{
					Transform instance1 = Instantiate (attackPrefab, new Vector3(transform.position.x + 5f, transform.position.y, 59.98f), new Quaternion(attackPrefab.rotation.x, attackPrefab.rotation.y, attackPrefab.rotation.z, 0)) as Transform;
					Transform instance2 = Instantiate(attackPrefab, new Vector3(transform.position.x + 5f, transform.position.y, 59.98f), new Quaternion(attackPrefab.rotation.x, attackPrefab.rotation.y, attackPrefab.rotation.z, 0)) as Transform;
					instance1.Rotate(new Vector3(0,180,135));
					instance2.Rotate(new Vector3(0,180,225));
					instance1.name = "r1";
					instance2.name = "r2";
					Physics.IgnoreCollision(instance1.collider, collider);
					Physics.IgnoreCollision(instance2.collider, collider);
					if(charstats.firemagic)
					{
						Transform fire1 = Instantiate(friendlyFireball, new Vector3(transform.position.x + 5f, transform.position.y, 59.98f), new Quaternion(friendlyFireball.rotation.x, friendlyFireball.rotation.y, friendlyFireball.rotation.z, 0)) as Transform;
						Transform fire2 = Instantiate(friendlyFireball, new Vector3(transform.position.x + 5f, transform.position.y, 59.98f), new Quaternion(friendlyFireball.rotation.x, friendlyFireball.rotation.y, friendlyFireball.rotation.z, 0)) as Transform;
						fire1.Rotate(new Vector3(0,180,135));
						fire2.Rotate(new Vector3(0,180,225));
						fire1.name = "r1";
						fire2.name = "r2";
						// The ±25 vertical velocity spreads the two extra fireballs up and down,
						// matching their ±45° slashes.
						fire1.rigidbody.velocity = new Vector3(fireballSpd,25,0);
						fire2.rigidbody.velocity = new Vector3(fireballSpd,-25,0);
					}
				}
				// This straight fireball is spawned whether or not tripleStrike is set, so triple
				// strike with fire magic gives three fireballs.
				if(charstats.firemagic)
				{
					Transform fire1 = Instantiate(friendlyFireball, new Vector3(transform.position.x + 5f, transform.position.y, 59.98f), new Quaternion(friendlyFireball.rotation.x, friendlyFireball.rotation.y, friendlyFireball.rotation.z, 0)) as Transform;
					fire1.Rotate(new Vector3(0,180,180));
					fire1.rigidbody.velocity = new Vector3(fireballSpd,0,0);
				}
			}
			else if(Move.lookdirection == "L")
			{
				equippedSword.setRotation(equippedWep);
				GetComponent<charAnimation>().playOnce(4,4,2,1,1,4,6,true);
				// The left slash ignores the prefab's rotation and starts from a zero quaternion,
				// then the Rotate below orients it.
				Transform instance = Instantiate(attackPrefab, new Vector3(transform.position.x - 5f, transform.position.y, 59.98f), new Quaternion(0,0,0,0)) as Transform;
				instance.Rotate(new Vector3(0,180,0));
				instance.name = "L";
				Physics.IgnoreCollision(instance.collider, collider);
				if(charstats.tripleStrike)
				{
					Transform instance1 = Instantiate(attackPrefab, new Vector3(transform.position.x - 5f, transform.position.y, 59.98f), new Quaternion(0,0,0,0)) as Transform;		
					Transform instance2 = Instantiate(attackPrefab, new Vector3(transform.position.x - 5f, transform.position.y, 59.98f), new Quaternion(0,0,0,0)) as Transform;
					instance1.Rotate (new Vector3(0,180,-45));
					instance2.Rotate(new Vector3(0,180,45));
					instance1.name = "l1";
					instance2.name = "l2";
					Physics.IgnoreCollision(instance1.collider, collider);
					Physics.IgnoreCollision(instance2.collider, collider);
					if(charstats.firemagic)
					{
						Transform fire1 = Instantiate(friendlyFireball, new Vector3(transform.position.x - 5f, transform.position.y, 59.98f), new Quaternion(0,0,0,0)) as Transform;		
						Transform fire2 = Instantiate(friendlyFireball, new Vector3(transform.position.x - 5f, transform.position.y, 59.98f), new Quaternion(0,0,0,0)) as Transform;
						fire1.Rotate(new Vector3(0,180,-45));
						fire2.Rotate(new Vector3(0,180,45));
						fire1.name = "f1";
						fire2.name = "f2";
						// fire2 is rotated +45° and moves upward, fire1 is rotated -45° and moves
						// downward, mirroring the right side.
						fire2.rigidbody.velocity = new Vector3(-fireballSpd,25,0);
						fire1.rigidbody.velocity = new Vector3(-fireballSpd,-25,0);
					}
				}
				if(charstats.firemagic)
				{
					Transform fire1 = Instantiate(friendlyFireball, new Vector3(transform.position.x - 5f, transform.position.y, 59.98f), new Quaternion(0,0,0,0)) as Transform;
					fire1.Rotate(new Vector3(0,180,0));
					fire1.rigidbody.velocity = new Vector3(-fireballSpd,0,0);
				}
			}
		}
	}
}
