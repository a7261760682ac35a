/*
 * Keeps the player's run state in static fields that other scripts read and write: health, coins,
 * keys, bombs, depth and combat stats. It also draws the HUD and applies damage. updateStats
 * rebuilds the derived combat stats from base values, store upgrade levels, potion damage and the
 * four equipped slots. Start calls it each scene, and performReset calls it after clearing a run.
 * Each frame, Update sets lowLife from hp, recomputes damageMultiplier and counts down the
 * health-colour, notification and invincibility timers. takeDamage turns off enemy collisions
 * while invincibility runs, and Update turns them back on when it ends.
 */
using UnityEngine;

public class charstats : MonoBehaviour {
	/// <summary>
	/// Counts frames, not seconds. While it is above 0, takeDamage ignores hits and the sprite is
	/// tinted red. When it reaches exactly 0, Update lowers it to -1 and restores enemy collisions,
	/// so that restore runs once per expiry.
	/// </summary>
	public static int invincibilityTimer;
	public static int jumps = 1;

	public static bool canExit;

	public static int dungeonLevel = 1;

	public static int difficulty;

	//attack damage
	private static float _minDamage = 3;
	private static float _maxDamage = 7;
	public static float damageFromPotions = 0;
	public static float minDamage { 
		get {
			return Mathf.Round (_minDamage);
		} set {
			_minDamage = value;
		}
	}
	public static float maxDamage {
		get {
			return Mathf.Round (_maxDamage);
		} set {
			_maxDamage = value;
		}
	}

	private bool muted;
	public static bool gameRunning;

	public static float attackCooldown = 50;

	public static int hp = 100;
	public static int maxhp = 100;
	public static int maxhpbase = 100;


	public static float averageDamage;

	public static int amountBombs = 3;
	public static bool immunity;
	public static int amountItems;
	public static bool ladder;
	public static int amountCoins;
	public static int amountKeys;

	public static float damageMultiplier = 1;
	public static float attackRange = 1;
	public static float attackSpeed = 70;
	public static float bombRadius = 1000;
	public static float strikeScale = 1;
	public static float knockback = 17;
	public static float jumpHeight = 0.75f;
	private static Collider playerCollider;

	public AudioClip charHurt;
	/// <summary>
	/// Set when hp first drops to 0 so the death fade starts only once. While it is set, takeDamage
	/// does nothing. performReset clears it.
	/// </summary>
	public static bool alreadyFading = false;
	/// <summary>
	/// An opening rich-text colour tag placed before hp in OnGUI, which closes it with
	/// &lt;/color&gt;.
	/// </summary>
	public static string healthTextColor = "<color=white>";

	private bool tutorialOn;

	public static int critChance = 0;
	public static int lifeLeech = 0;
	public static float lowLifeDmg;
	public static float lowLifeDmgMultiplier;
	public static bool lowLife;
	public static int freeBombs = 0;
	public static float invincibilityDmg;
	public static float _jumpDamage = 0;

	/// <summary>
	/// A flat bonus added to attackSpeed in updateStats. Values below -30 are clamped there, and
	/// the clamped value is written back. performReset sets it to 0.
	/// </summary>
	public static float attackSpeedbase = 0;
	public static float strikeScalebase = 0;
	public static bool tripleStrike;
	public static int jumpBonus=0;
	public static bool firemagic=false;
	public static bool bombCurse=false;
	public static int coinHealing=0;
	public static int bossKilled=0;

	public static float jumpDamage
	{
		get
		{return Mathf.Round(_jumpDamage);} set {
			_jumpDamage=value;}}

	/// <summary>
	/// d goes up on each press of A or D, and f on each press of the left or right arrow.
	/// </summary>
	private int d;
	private int f;


	public static string notification;
	/// <summary>
	/// Update lowers this by 30 per second. The default of 50 shows a notification for about 1.7
	/// seconds.
	/// </summary>
	public static float notificationTime;

	
	public GUIStyle pixel;

	public GUIStyle pixelMidCenter;

	public Texture2D healthGUI;
	public Texture2D depthGUI;
	public Texture2D bombGUI;
	public Texture2D keyGUI;
	public Texture2D coinGUI;
	
	void Awake(){
		universal.isTextScene = false;
		gameRunning = true;
	}

	// Use this for initialization
	void Start () {

		// While immunity is true, takeDamage ignores every hit, so each scene begins with hits
		// ignored.
		immunity = true;
		universal.currentDungeonDepth = dungeonLevel;

		updateStats ();
		// hp is filled only on the first depth, so deeper levels keep the hp carried over from the
		// last one. updateStats runs first so maxhp already includes upgrades and gear.
		if (dungeonLevel == 1) {
			hp=maxhp;
		}
		// Cached in a static field for takeDamage, which uses it to ignore collisions with
		// enemies.
		playerCollider = collider;

	}
	/// <summary>
	/// Ends a run. It resets hp, equipment, bombs, keys and potion state, adds this run's coins to
	/// the saved total and then rebuilds stats. The order matters: statistics and the coin total
	/// must be taken before the counters they read are set back.
	/// </summary>
	public static void performReset(){
		Move.previousLevel = string.Empty;

		gameRunning = false;
		maxhpbase = 100;
		hp = maxhpbase;
		maxhp = maxhpbase;
		inventory.equipped [0] = null;
		inventory.equipped [1] = null;
		inventory.equipped [2] = null;
		inventory.equipped [3] = null;
		damageFromPotions = 0;
		attackSpeedbase = 0;
		strikeScalebase = 0;
		alreadyFading = false;
		// Submitted before bossKilled, dungeonLevel and amountCoins are reset just below.
		// Afterwards these values are lost.
		Kongregate.SubmitStatistic ("Coins in one run", amountCoins);
		Kongregate.SubmitStatistic ("Lowest depth", dungeonLevel);
		Kongregate.SubmitStatistic ("Boss defeated", bossKilled);
		bossKilled = 0;
		dungeonLevel = 1;
		// The coins are added to the persistent total and saved under "gold" before amountCoins is
		// zeroed. Heroes' tokens are saved under "tokens".
		mainmenu.totalCoins += amountCoins;
		PlayerPrefs.SetInt ("gold", mainmenu.totalCoins);
		PlayerPrefs.SetInt ("tokens", mainmenu.heroTokens);
		amountCoins = 0;
		amountKeys = 0;
		amountBombs = 3;
		// Clears potion names, effects and drunk flags before generatePotions runs.
		for (int a = 0; a < universal.potionnames.Length; a++) {
			universal.potionnames [a] = null;
		}
		for (int a = 0; a < universal.potioneffects.Length; a++) {
			universal.potioneffects[a]= 0;
		}
		for (int a = 0; a < universal.drunk.Length; a++) {
			universal.drunk[a] = false;
		}
		universal.generatePotions ();
		// Runs last so maxhp and damage reflect the now-empty equipment slots.
		updateStats ();
	}


	/// <summary>
	/// colori 1 selects red and 2 selects lime; any other value selects white. A nonzero value also
	/// sets healthTimer to 30. Update drains that at 20 per second, so the colour lasts about 1.5
	/// seconds before Update calls this with 0 to restore white.
	/// </summary>
	public static void displayChangedHealth(int colori=0){
		if (colori != 0) {
			healthTimer = 30;		
		} 
		
		if (colori == 1) {
			healthTextColor = "<color=red>";
		} else if (colori == 2) {
			healthTextColor = "<color=lime>";
		} else {
			healthTextColor = "<color=white>";		
		}
	}

	public static float healthTimer;

	public void OnGUI(){

		GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 65, 300, 30), notification, pixelMidCenter);

		GUI.DrawTexture (new Rect(10,10,100,100), healthGUI, ScaleMode.StretchToFill);
		// Shows current hp followed by maxhp in brackets, coloured by healthTextColor.
		GUI.Label (new Rect (140, 10, 100, 100), "<size=40>"+healthTextColor+hp+"("+maxhp+")</color></size>", pixel);
		GUI.DrawTexture (new Rect(40,140,40,40), bombGUI, ScaleMode.StretchToFill);
		GUI.Label (new Rect (100, 137, 40, 40), "<size=13>" + amountBombs + "</size>", pixel);
		GUI.Label (new Rect (140, 137, 40, 40), "<size=13>"+"DEPTH: " +dungeonLevel+ "/17</size>", pixel);
		
		GUI.DrawTexture (new Rect(40,96,40,40), keyGUI, ScaleMode.StretchToFill);
		GUI.Label (new Rect (100, 96, 40, 40), "<size=13>" + amountKeys + "</size>", pixel);
		
		GUI.Label (new Rect (140, 96, 40, 40), "<size=13>"+"<color=yellow>"+"GOLD: " + amountCoins + "</color></size>", pixel);
		// Y toggles the control list. On the first depth, a hint to press Y replaces it while it
		// is hidden.
		if (tutorialOn) {
						GUI.Label (new Rect (25, Screen.height - 360, 64, 64), "<size=15>Left and right arrows - Move</size>", pixel);
				
						GUI.Label (new Rect (25, Screen.height - 330, 64, 64), "<size=15>Up arrow - Cling on to ladders and climb up</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 300, 64, 64), "<size=15>Down arrow - Look below and climb down</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 270, 64, 64), "<size=15>Z - Jump</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 240, 64, 64), "<size=15>X - Attack</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 210, 64, 64), "<size=15>C - Bomb</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 180, 64, 64), "<size=15>A - Use/Equip (items, chests, potions, exit)</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 150, 64, 64), "<size=15>S - Destroy item/potion</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 90, 64, 64), "<size=15>M - Mute</size>", pixel);
						GUI.Label (new Rect (25, Screen.height - 60, 64, 64), "<size=15>F - Fullscreen mode</size>", pixel);
				}
		if (!tutorialOn&&dungeonLevel==1) {
						GUI.Label (new Rect (25, Screen.height - 60, 64, 64), "<size=15>Press Y to open/close the help.</size>", pixel);
				}
		
		// The map modifiers are drawn in reverse order, so index 0 sits lowest at Screen.height -
		// 55.
		GUI.Label (new Rect (10, Screen.height - 85, 200, 30), generate.mapmods [2]);
		GUI.Label (new Rect (10, Screen.height - 70, 200, 30), generate.mapmods [1]);
		GUI.Label (new Rect (10, Screen.height - 55, 200, 30), generate.mapmods [0]);
	}

		
/// <summary>
/// With the default time of 50 and Update draining 30 per second, the message clears after about
/// 1.7 seconds.
/// </summary>
public static void showNotification(string message, float time=50){
		notification = message;
	notificationTime = time;
	}

	/// <summary>
	/// Recomputes every derived stat from scratch each call, so calling it repeatedly gives the
	/// same result. Damage example: with no weapon, upgrade level 1 and damageFromPotions of -5,
	/// min becomes 3+1-5=-1, clamped to 1, and max becomes 7+1-5=3, so averageDamage is 2.
	/// </summary>
	public static void updateStats(){
		minDamage = 3;
		maxDamage = 7;
		
		// maxhp is maxhpbase plus 10 per level of upgrade 1, plus the health of slots 1 to 3. Slot
		// 0 adds damage but no health here.
		maxhp = maxhpbase;
		maxhp += store.upgradeLevels[1]*10;

		// A weapon in slot 0 replaces the base 3/7 damage entirely; it is not added on top.
		if (inventory.equipped [0] != null) {
			minDamage = inventory.equipped[0].minDamage ;
			maxDamage = inventory.equipped[0].maxDamage;
		} 
		minDamage += (store.upgradeLevels[2])+damageFromPotions;
		maxDamage += (store.upgradeLevels[2])+damageFromPotions;

		if(minDamage<1){
			minDamage=1;
		}
		if(maxDamage<2){
			maxDamage=2;
		}
		averageDamage = (minDamage+maxDamage)/2;
		if (inventory.equipped [1] != null) {
			maxhp += inventory.equipped[1].health ;		
		}
		if (inventory.equipped [2] != null) {
						maxhp += inventory.equipped [2].health;
				}
		if (inventory.equipped [3] != null) {
			maxhp += inventory.equipped[3].health ;		
		}
		// Each percentage stat starts its multiplier at 1 and adds s.X/100 for each filled slot.
		// Items with attackRange 20 and 30 give 1 × 1.5 = 1.5.
		float rangeMultiplier = 1;
		attackRange = 1;
		if (inventory.equipped [0] != null) {
			rangeMultiplier += inventory.equipped[0].s.attackRange/100f;		
		}
		if (inventory.equipped [1] != null) {
			rangeMultiplier += inventory.equipped[1].s.attackRange/100f;		
		}
		if (inventory.equipped [2] != null) {
			rangeMultiplier += inventory.equipped[2].s.attackRange/100f;		
		}
		if (inventory.equipped [3] != null) {
			rangeMultiplier += inventory.equipped[3].s.attackRange/100f;		
		}
		attackRange *= rangeMultiplier;

		
		float speedMultiplier = 1;
		// Example: upgrade level 2 gives 86; one item with +25 makes it 107.5; an attackSpeedbase
		// of -40 is clamped to -30, giving 77.5.
		attackSpeed = 70+store.upgradeLevels [0]*8;
		if (inventory.equipped [0] != null) {
			speedMultiplier += inventory.equipped[0].s.attackSpeed/100f;		
		}
		if (inventory.equipped [1] != null) {
			speedMultiplier += inventory.equipped[1].s.attackSpeed/100f;		
		}
		if (inventory.equipped [2] != null) {
			speedMultiplier += inventory.equipped[2].s.attackSpeed/100f;		
		}
		if (inventory.equipped [3] != null) {
			speedMultiplier += inventory.equipped[3].s.attackSpeed/100f;		
		}
		attackSpeed *= speedMultiplier;
		if (attackSpeedbase >= -30) {
				attackSpeed += attackSpeedbase;
		} else {
			attackSpeedbase=-30;
			attackSpeed+=attackSpeedbase;		
		}
		float radiusMultiplier = 1;
		bombRadius = 1000;
		if (inventory.equipped [0] != null) {
			radiusMultiplier += inventory.equipped[0].s.bombRadius/100f;		
		}
		if (inventory.equipped [1] != null) {
			radiusMultiplier += inventory.equipped[1].s.bombRadius/100f;		
		}
		if (inventory.equipped [2] != null) {
			radiusMultiplier += inventory.equipped[2].s.bombRadius/100f;		
		}
		if (inventory.equipped [3] != null) {
			radiusMultiplier += inventory.equipped[3].s.bombRadius/100f;		
		}
		bombRadius = bombRadius*radiusMultiplier;
		
		float heightMultiplier = 1;
		jumpHeight = 0.75f;
		if (inventory.equipped [0] != null) {
			heightMultiplier += inventory.equipped[0].s.jumpHeight/100f;		
		}
		if (inventory.equipped [1] != null) {
			heightMultiplier += inventory.equipped[1].s.jumpHeight/100f;		
		}
		if (inventory.equipped [2] != null) {
			heightMultiplier += inventory.equipped[2].s.jumpHeight/100f;		
		}
		if (inventory.equipped [3] != null) {
			heightMultiplier += inventory.equipped[3].s.jumpHeight/100f;		
		}
		jumpHeight = jumpHeight*heightMultiplier;
		
		// critChance is a flat integer sum of the slots, not a percentage multiplier.
		critChance = 0;
		if (inventory.equipped [0] != null) {
			critChance += inventory.equipped[0].s.critChance;		
		}
		if (inventory.equipped [1] != null) {
			critChance += inventory.equipped[1].s.critChance;		
		}
		if (inventory.equipped [2] != null) {
			critChance += inventory.equipped[2].s.critChance;		
		}
		if (inventory.equipped [3] != null) {
			critChance += inventory.equipped[3].s.critChance;		
		}
		
		
		// These two start at 0 rather than 1 because calculateDamage adds them to a base
		// multiplier of 1.
		invincibilityDmg = 0;
		if (inventory.equipped [0] != null) {
			invincibilityDmg += inventory.equipped[0].s.invincibilityDmg/100f;		
		}
		if (inventory.equipped [1] != null) {
			invincibilityDmg += inventory.equipped[1].s.invincibilityDmg/100f;		
		}
		if (inventory.equipped [2] != null) {
			invincibilityDmg += inventory.equipped[2].s.invincibilityDmg/100f;		
		}
		if (inventory.equipped [3] != null) {
			invincibilityDmg += inventory.equipped[3].s.invincibilityDmg/100f;		
		}
		
		lowLifeDmgMultiplier = 0;
		if (inventory.equipped [0] != null) {
			lowLifeDmgMultiplier += inventory.equipped[0].s.lowLifeDmg/100f;		
		}
		if (inventory.equipped [1] != null) {
			lowLifeDmgMultiplier += inventory.equipped[1].s.lowLifeDmg/100f;		
		}
		if (inventory.equipped [2] != null) {
			lowLifeDmgMultiplier += inventory.equipped[2].s.lowLifeDmg/100f;		
		}
		if (inventory.equipped [3] != null) {
			lowLifeDmgMultiplier += inventory.equipped[3].s.lowLifeDmg/100f;		
		}
		// freeBombs is a plain integer sum over the four slots.
		freeBombs =0;
		if (inventory.equipped [0] != null) {
			freeBombs += inventory.equipped[0].s.freeBombs;		
		}
		if (inventory.equipped [1] != null) {
			freeBombs+= inventory.equipped[1].s.freeBombs;		
		}
		if (inventory.equipped [2] != null) {
			freeBombs += inventory.equipped[2].s.freeBombs;		
		}
		if (inventory.equipped [3] != null) {
			freeBombs += inventory.equipped[3].s.freeBombs;		
		}
		
		float knockbackMultiplier = 1;
		knockback = 0;
		int g;
		for (g=0; g<4; g++) {
			if (inventory.equipped [g] != null) {
				knockbackMultiplier += inventory.equipped[g].s.knockback/100f;		
			}
		}
		
		// Example: a single item with knockback 50 gives 17 × 1.5 = 25.5.
		knockback = 17*knockbackMultiplier;

		float jumpDamageMultiplier = 1;
		// Starts from the already rounded and clamped minDamage. Example: min 5 with +30% gives
		// 6.5, which the getter reads as 6.
		jumpDamage = minDamage;
		for (int h=0; h<4; h++) {
			if (inventory.equipped [h] != null) {
				jumpDamageMultiplier += inventory.equipped[h].s.jumpDamage/100f;		
			}
		}
		
		jumpDamage *= jumpDamageMultiplier;

		// The flag stats are true if any slot carries the flag. jumpBonus and coinHealing instead
		// count the slots that carry theirs. Coin pickups heal by coinHealing.
		tripleStrike = false;


		
		for (int h = 0; h<4; h++) {
			if (inventory.equipped [h] != null && inventory.equipped[h].s.tripleStrike) {
				tripleStrike=true;
				//there is triple strike
			}
		}

		firemagic = false;
		
		
		for (int h = 0; h<4; h++) {
			if (inventory.equipped [h] != null && inventory.equipped[h].s.firemagic) {
				firemagic=true;
			}
		}
		bombCurse = false;
		
		
		for (int h = 0; h<4; h++) {
			if (inventory.equipped [h] != null && inventory.equipped[h].s.bombCurse) {
				bombCurse=true;
			}
		}
		jumpBonus = 0;

		
		
		for (int h = 0; h<4; h++) {
			if (inventory.equipped [h] != null && inventory.equipped[h].s.jumpBonus) {
				jumpBonus+=1;
			}
		}

		coinHealing = 0;

		for (int h = 0; h<4; h++) {
			if (inventory.equipped [h] != null && inventory.equipped[h].s.coinHealing) {
				coinHealing+=1;
			}
		}

	}

	/// <summary>
	/// Example: while invincible with invincibilityDmg 0.2 and at low life with
	/// lowLifeDmgMultiplier 0.5, the multiplier is 1.7. Update calls this every frame after setting
	/// lowLife.
	/// </summary>
	public void calculateDamage(){ //apply the damage rates from lowlife and invincibility
		damageMultiplier = 1;
		if (invincibilityTimer> 0) {
						damageMultiplier+=invincibilityDmg;
				}
		if (lowLife) {
			damageMultiplier += lowLifeDmgMultiplier;
				}
		}

	public void takeDamage(int damage, bool sendFlying =true, bool giveImmunity=true){
		// Any one of invincibility, the death fade, exiting or immunity blocks the whole hit.
		if (invincibilityTimer <= 0 && !alreadyFading && !Move.alreadyExiting&&!immunity) {
			  		Move.colltimer=4;
					audio.PlayOneShot (charHurt,AudioListener.volume);
					if(giveImmunity){
						invincibilityTimer = 50;	
					} else {
						// With a timer of 1, Update brings it to 0 on the next frame and restores
						// enemy collisions on the frame after that.
						invincibilityTimer = 1;		
					}
					hp -= damage;
				
		
					// Example: 10 hp taking 12 damage leaves -2, which stops the game and starts a
					// three-second fade to black.
					if (hp <= 0&&!alreadyFading) {
				gameRunning=false;
				alreadyFading=true;
					GameObject.Find ("scripts").GetComponent<fade> ().StartFade (new Color (0f,0f,0f,1f), 3f, true);
						} 
			displayChangedHealth (1);
					if (sendFlying) {
					rigidbody.velocity = new Vector3 (40, 50, 0);	
					Move.flyingFromDamage=true;
					jumps = 0;
					}
			// Collisions are ignored only with objects tagged enemy at this moment. Update turns
			// them back on when invincibility ends.
			foreach (GameObject _enemy in GameObject.FindGameObjectsWithTag("enemy")){
				Physics.IgnoreCollision (playerCollider, _enemy.collider);
			}
				}
		}

	/// <summary>
	/// Toggles the global listener volume between 0 and 1. Hurt sounds play at
	/// AudioListener.volume, so they are also silent while muted.
	/// </summary>
	private void muteGame(){
		muted = !muted;
		if (muted) {
						AudioListener.volume = 0;		
				} else if (!muted) {
			AudioListener.volume = 1;
				}
		}
	void Update () {
		// maxhp / 3 is integer division. With maxhp 100 the limit is 33, so 33 hp counts as low
		// life and 34 does not.
		if (hp <= maxhp / 3) { //when is low life
						lowLife = true;
				} else {
						lowLife = false;		
				}
		calculateDamage ();
		if (healthTimer > 0) {
						healthTimer -= Time.deltaTime * 20;
				} else if (healthTimer <= 0) {
			displayChangedHealth(0);
		}
		if (notificationTime > 0) {
			notificationTime -= Time.deltaTime * 30;		
		} else if (notificationTime <= 0) {
			notification = string.Empty;		
		}
		if (Input.GetKeyDown (KeyCode.M)) {
			muteGame ();
		}
		if (Input.GetKeyDown (KeyCode.Y)) {
			tutorialOn = !tutorialOn;
		}
		if (Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.D)) {
						d++;
				}
		if (Input.GetKeyDown (KeyCode.LeftArrow) || Input.GetKeyDown (KeyCode.RightArrow)) {
						f++;
				}
		
		if (invincibilityTimer > 0) {
					invincibilityTimer--;
					renderer.material.color = Color.red;
				} else if (invincibilityTimer == 0) {
			
					// Dropping the timer to -1 makes this branch run once. Collisions come back
					// unless the player is dying or exiting.
					invincibilityTimer--;
					renderer.material.color = Color.white;
					foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy")){
						if (!alreadyFading && !Move.alreadyExiting) {
							Physics.IgnoreCollision (collider, enemy.collider, false);
						}
					}
			}
		}
	}
