/*
 * Rolls a random loot item when it spawns. Awake picks a rarity and one of four item kinds. Start
 * derives a damage range or a health bonus from charstats.dungeonLevel, builds a display name from
 * the word tables and sets sprite numbers on charAnimation. It then calls setStats, which rolls
 * bonus properties into a new stats object along with their rich-text lines. basetext, itemName
 * and propertytext hold the text shown when the item is viewed, and Update keeps emitting sparkle
 * particles for rare and legendary items.
 */
using UnityEngine;

public class collect : MonoBehaviour {

	public AudioClip pickUpItem;
	public string itemName = string.Empty;

	/// <summary>
	/// 0 is a weapon with a damage range; 1, 2 and 3 give health and take their nouns from the
	/// helm, armor and ring tables in that order.
	/// </summary>
	public int itemtype;
	public stats s;
	
	public int attack;
	public float minDamage;
	public float maxDamage;
	
	public int health;
	/// <summary>
	/// Rarity 1 is common, 2 rare, 3 legendary; set in Awake and read by Start, setStats and
	/// Update.
	/// </summary>
	public int rare;

	public Transform rareParticle;
	public Transform legendaryParticle;

	public Texture2D texture;
	
	//for item view (PointerWindow.cs):
	public string basetext;
	/// <summary>
	/// How many rolled properties setStats must fill, 2 for common and 3 otherwise;
	/// currpropertyamount counts up to it and is also the next free index in propertytext.
	/// </summary>
	public int propertyamount;
	public int currpropertyamount;
	
	//tehdaan misc tekstit näillä
	private string[] commonprefixes = new string[] {"OLD", "MUDDY", "WORN", "DUSTY", "TIMEWORN", "BROKEN", "RUSTY", "POOR", "SMELLY", "AGED", "CRACKED", "DAMAGED"};
	/// <summary>
	/// Words for rare names; UNIVERSE appears twice, so it is drawn twice as often as any other
	/// prefix.
	/// </summary>
	private string[] prefixes = new string[] { "SOLITUDE", "DEMON", "MINOTAUR", "MANTICORE", "HYDRA", "PHOENIX", "DRAKE",
									"WYVERN", "GOLEM", "DRAGON", "ELDER", "HERO", "PAIN", "POWER", "CHAOS", "LAST",
									"DIAMOND", "SILVER", "GOLD", "HEAVY", "UNIVERSE", "LIFE", "EARTH", "FIRE",
									"ELEMENT", "HASTE", "FEATHER", "SURPRISE", "ETERNITY", "TIME", "EMERALD",
									"RUBY", "WATER", "AIR", "TORNADO", "CRYSTAL", "TROLL", "ACID",
									"SALT", "ENERGY", "ORDER", "GROWTH", "MOON", "SUN", "UNIVERSE", "FOX", "WOLF", "CAT", "TREANT",
									"CYCLOPS", "CENTAUR", "GRATITUDE", "RUNE", "CALM", "BITTER", "HEART", "STEALTH", "CLARITY", "KINDNESS", "SCORPION", "LUCK" };

	private string[] suffixes = new string[] { "BARB", "LORD", "EDGE", "DEATH", "END", "REBIRTH", "PRAYER", "REQUEST",
									"HURT","THORN","UNDOING","HONOR","GUARD","SQUIRE","PLAGUE",
									"JOURNEY","GIFT","RIVER","LEGEND","PRISM","TORMENT","DERVISH",
									"GAIN","HALL","LAMENT","CRACK","OMEN","CALL","HORN","BLOOD","SCALE","WISH",
									"THRONE","SYMBOL","FLOW","ROT","DECAY","SONG","PRIZE", "GLYPH", "BARRIER",
									"DANCE","KING","QUEEN","PRINCE","PRINCESS","WORSHIP","AGE","WAVE", "ALLIANCE",
									"HORDE","DAMNATION","ESCAPE","MOUNTAIN","VOLCANO","BURN","TREASURE","BONE",
									"ESSENCE" };

	private string[] swordtypes = new string[] { "GLADIUS", "SWORD", "SCIMITAR", "BLADE", "FOIL", "RAPIER",
										"KNIFE", "DAGGER", "STINGER", "CLEAVER", "SABER", "CUTLASS", "FALCHION",
										"CURTANA", "ESTOC", "SPADROON", "BILBO", "DIRK", "KRIS", "BACKSWORD" };
	private string[] armortypes = new string[] { "PLATE", "CHAINMAIL", "COAT", "PLATEMAIL", "BRIGANDINE",
										"SUIT", "PROTECTOR", "VEST", "JACKET", "JERKIN", "HAUBERK" };
	
	private string[] ringtypes = new string[] { "LOOP", "RING", "BAND", "SIGNET", "CIRCLE", "MARK", "EYE",
										"HOOP", "CIRCUIT", "RINGLET" };
	
	private string[] helmtypes = new string[] { "HELMET", "HORNS", "HAT", "SHAKO", "BUSBY", "LID", "HEADBAND",
												"HALO", "LAUREL", "CROWN", "CAP" };


	/// <summary>
	/// Slots 0 to 2 take rolled properties in the order they are set; slot 3 stays empty unless the
	/// item is legendary, when setStats writes its unique property there.
	/// </summary>
	public string[] propertytext = new string[] {string.Empty, string.Empty, string.Empty, string.Empty};

	
	/// <summary>
	/// Rarity and kind are rolled here so they are already set before Start and before any Update
	/// reads rare.
	/// </summary>
	void Awake() {
		rare = assignRarity();
		itemtype = Random.Range(0, 4);
	}
	
	// Use this for initialization
	void Start () {
		switch (itemtype) {
		case 0:
			// The float Random.Range is rounded, so at dungeonLevel 2 minDamage is a whole number
			// from 3 to 7 and maxDamage lies from minDamage up to minDamage + 2, never below it.
			minDamage = Mathf.Round(Random.Range(3.0f, charstats.dungeonLevel + 5));
			maxDamage = Mathf.Round(Random.Range(minDamage, minDamage + charstats.dungeonLevel));
			
			basetext = "DMG: " + minDamage+"-"+maxDamage;

			if(rare == 1) {
				// Across all twelve branches the third argument is itemtype*3 + rare - 1, running
				// 0 to 11, and common items pass 1, 10 as the last two arguments where rare and
				// legendary pass 4, 3.
				GetComponent<charAnimation>().setNumbers(4, 16, 0, 0, 1, 10);
				itemName = commonprefixes[Random.Range(0, commonprefixes.Length)] + " " +
							 swordtypes[Random.Range(0, swordtypes.Length)];
			} else if(rare == 2) {
				GetComponent<charAnimation>().setNumbers(4, 16, 1, 0, 4, 3);
				itemName = prefixes[Random.Range(0, prefixes.Length)] + " " +
							 suffixes[Random.Range(0, suffixes.Length)];
			} else {
				GetComponent<charAnimation>().setNumbers(4, 16, 2, 0, 4, 3);
				// The int Random.Range excludes its upper bound, so generateName gets 1 to 7, and
				// the name ends in ",THE " plus a suffix.
				itemName = nameGenerator.generateName(Random.Range(1, 8)) + ",THE " + suffixes[Random.Range(0, suffixes.Length)];
			}
			break;
		case 1:
			// Integer Random.Range excludes its upper bound, so at dungeonLevel 2 health is 12 to
			// 25.
			health = Random.Range(10 + charstats.dungeonLevel, 20 + charstats.dungeonLevel*3);
			basetext = "+" + health + "HP";
			if(rare == 1) {
				GetComponent<charAnimation>().setNumbers(4, 16, 3, 0, 1, 10);
				itemName = commonprefixes[Random.Range(0, commonprefixes.Length)] + " " +
							 helmtypes[Random.Range(0, helmtypes.Length)];
			} else if(rare == 2) {
				GetComponent<charAnimation>().setNumbers(4, 16, 4, 0, 4, 3);
				itemName = prefixes[Random.Range(0, prefixes.Length)] + " " +
							 suffixes[Random.Range(0, suffixes.Length)];
			} else {
				GetComponent<charAnimation>().setNumbers(4, 16, 5, 0, 4, 3);
				itemName = nameGenerator.generateName(Random.Range(1, 8)) + ",THE " + suffixes[Random.Range(0, suffixes.Length)];
			}
			break;
		case 2:
			health = Random.Range(10 + charstats.dungeonLevel, 20 + charstats.dungeonLevel*3);
			
			basetext = "+" + health + "HP";

			if(rare == 1) {
				GetComponent<charAnimation>().setNumbers(4, 16, 6, 0, 1, 10);
				itemName = commonprefixes[Random.Range(0, commonprefixes.Length)] + " " +
							 armortypes[Random.Range(0, armortypes.Length)];
			} else if(rare == 2) {
				GetComponent<charAnimation>().setNumbers(4, 16, 7, 0, 4, 3);
				itemName = prefixes[Random.Range(0, prefixes.Length)] + " " +
							 suffixes[Random.Range(0, suffixes.Length)];
			} else {
				GetComponent<charAnimation>().setNumbers(4, 16, 8, 0, 4, 3);
				itemName = nameGenerator.generateName(Random.Range(1, 8)) + ",THE " + suffixes[Random.Range(0, suffixes.Length)];
			}
			break;
		case 3:
			health = Random.Range(10 + charstats.dungeonLevel, 20 + charstats.dungeonLevel*3);
			basetext = "+" + health + "HP";
			if(rare == 1) {
				GetComponent<charAnimation>().setNumbers(4, 16, 9, 0, 1, 10);
				itemName = commonprefixes[Random.Range(0, commonprefixes.Length)] + " " +
							 ringtypes[Random.Range(0, ringtypes.Length)];
			} else if(rare == 2) {
				GetComponent<charAnimation>().setNumbers(4, 16, 10, 0, 4, 3);
				itemName = prefixes[Random.Range(0, prefixes.Length)] + " " +
							 suffixes[Random.Range(0, suffixes.Length)];
			} else {
				GetComponent<charAnimation>().setNumbers(4, 16, 11, 0, 4, 3);
				itemName = nameGenerator.generateName(Random.Range(1, 8)) + ",THE " + suffixes[Random.Range(0, suffixes.Length)];
			}
			break;
		}

		// Runs after the base stat and name, with rarity deciding how many properties are rolled.
		setStats(rare);
		
		// FindGameObjectsWithTag only sees objects present when Start runs, so tagged objects
		// spawned later are not ignored.
		ignoreCollision("GameController");
		ignoreCollision("enemy");
		ignoreCollision("potion");
	}

	public int giveMultiplier() {
		// Roll of 1 to 100: 1-84 gives 1 (84%), 85-95 gives 2 (11%), 96-100 gives 3 (5%).
		int rand = Random.Range(1, 101);
		if(rand < 85) {
			return 1;
		} else if(rand >= 85 && rand < 96) {
			return 2;
		} else {
			return 3;
		}
	}
	/// <summary>
	/// Returns an opening rich-text color tag that every caller closes with &lt;/color&gt;; any
	/// value other than 2 or 3 gives white.
	/// </summary>
	public string colorToMultiplier(int multiplier) {
		if(multiplier == 2) {
			return "<color=yellow>";
		} else if(multiplier == 3) {
			return "<color=orange>";
		}

		return "<color=white>";
	}


	//Ignoorataan collision itemin ja valittujen tagien välillä
	void ignoreCollision(string tag) {
		// Skips this item itself and any tagged object without a Collider, since
		// Physics.IgnoreCollision needs a collider on both sides.
		GameObject[] Gos= GameObject.FindGameObjectsWithTag(tag);
		foreach(GameObject g in Gos){
			if(g.GetComponent("Collider") && g != this.gameObject)
				Physics.IgnoreCollision(collider, g.collider);
		}
	}
	int assignRarity() {
		// Roll of 1 to 100: 1-79 common (79%), 80-94 rare (15%), 95-100 legendary (6%).
		int rand = Random.Range(1, 101);
		if(rand < 80) {
			return 1;
		} else if(rand >= 80 && rand < 95) {
			return 2;
		}

		return 3;
	}

	void setStats(int rarity) {
			
		// A fresh stats object starts every field at zero, and the zero checks below rely on that
		// to tell unused properties from set ones.
		s = new stats();

		if(rarity == 1) {
			propertyamount = 2;
		} else {
			propertyamount = 3;
		}

		// Each pass draws one of eleven properties. A property already set is skipped without
		// counting, so the loop repeats until propertyamount distinct ones are filled; every roll
		// is positive, so a set property never reads zero again.
		while(currpropertyamount < propertyamount) {
			int setting = Random.Range(0, 11); //0,1,2,3,4,5,6,7,8,9,10
			// The multiplier scales the value and picks its text color: critChance 4 with
			// multiplier 3 becomes 12, shown in orange as "+ 12% Critical".
			int multiplier = giveMultiplier();
			string color = colorToMultiplier(multiplier);

			switch(setting) {
			case 0:
				if(s.attackRange == 0) {
					s.attackRange = Random.Range(15.0F, 41.0F) * multiplier;
					// Float values are rounded only for the text; the stored value keeps its
					// fraction.
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.attackRange) + "% Range and speed</color>";
					currpropertyamount++;
				}
				break;
			case 1:
				if(s.attackSpeed == 0) {
					s.attackSpeed = Random.Range(10.0F, 41.0F) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.attackSpeed) + "% Attack speed</color>";
					currpropertyamount++;
				}
				break;
			case 2:
				if(s.critChance == 0) {
					s.critChance = Random.Range(1, 6) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.critChance) + "% Critical</color>";
					currpropertyamount++;
				}
				break;
			case 3:
				if(s.bombRadius == 0) {
					s.bombRadius = Random.Range(20.0F, 50.0F) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.bombRadius) + "% Bomb radius</color>";
					currpropertyamount++;
				}
				break;
			case 4:
				if(s.freeBombs == 0) {
					s.freeBombs = Random.Range(5, 16) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.freeBombs) + "% Free bomb chance</color>";
					currpropertyamount++;
				}
				break;
			case 5:
				if(s.jumpDamage == 0) {
					s.jumpDamage = Random.Range(21, 65) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.jumpDamage) + "% Jump damage</color>";
					currpropertyamount++;
				}
				break;
			case 6:
				if(s.lowLifeDmg == 0) {
					s.lowLifeDmg = Random.Range(15, 41) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.lowLifeDmg) + "% Low life damage</color>";
					currpropertyamount++;
				}
				break;
			case 7:
				if(s.jumpHeight == 0) {
					s.jumpHeight = Random.Range(15.0F, 30.0F) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.jumpHeight) + "% Jump height</color>";
					currpropertyamount++;
				}
				break;
			case 8:
				if(s.invincibilityDmg == 0) {
					s.invincibilityDmg = Random.Range(100, 201) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.invincibilityDmg) + "% Revenge damage</color>";
					currpropertyamount++;
				}
				break;
			case 9:
				if(s.knockback == 0) {
					s.knockback = Random.Range(10, 31) * multiplier;
					propertytext[currpropertyamount] = color + "+ " + (int)Mathf.Round(s.knockback) + "% Knockback</color>";
					currpropertyamount++;
				}
				break;
			case 10:
				if(s.healOnEquip == 0) {
					s.healOnEquip = Random.Range(25, 101) * multiplier;
					// Unlike the other lines, this one has no "+" and no rounding.
					propertytext[currpropertyamount] = color + "Heal " + s.healOnEquip + " on Equip</color>";
					currpropertyamount++;
				}
				break;
			}
		}

		// Legendary items also get one of five unique boolean effects in slot 3, and that line
		// carries no color tag.
		if(rarity == 3) {
			int setting = Random.Range(0, 5);
			switch(setting) {
			case 0:
				s.jumpBonus = true;
				propertytext[3] = "+1 Jump";
				break;
			case 1:
				s.coinHealing = true;
				propertytext[3] = "+1 Coin Healing";
				break;
			case 2:
				s.tripleStrike = true;
				propertytext[3] = "Triple Strike";
				break;
			case 3:
				s.firemagic= true;
				propertytext[3] = "Fire Magic";
				break;
			case 4:
				s.bombCurse = true;
				propertytext[3] = "Curse of the Bomb";
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame has a 1 in 10 chance of spawning a particle, so the rate follows the frame
		// rate; common items spawn none.
		if(rare == 2) {
			if(Random.Range(1, 11) == 10) {
				Instantiate(rareParticle, transform.position, rareParticle.rotation);	
			}
		} else if(rare == 3) {
			if(Random.Range(1, 11) == 10) {
				Instantiate(legendaryParticle, transform.position, legendaryParticle.rotation);
			}
		}
	}
}
