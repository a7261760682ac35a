/*
 * Plain data for one piece of gear, built by inventory from a collect component. The constructor
 * maps itemType 0 to 3 to a type word and rarity 1 to 3 to a label and color, and keeps the
 * defaults for any other value.
 */
using UnityEngine;

public class item {
	
	public string itemName = string.Empty; 
	
	public Texture2D itemTexture;
	
	public int itemtype;
	
	public string itemtypetext;
	
	/// <summary>
	/// Only the opening rich-text tag; inventory appends the name and the closing tag.
	/// </summary>
	public string rarityColor = "<color=white>";
	
	public string raritytext;
	
	public float minDamage;	
	
	public float maxDamage;
	
	public int health;
	
	public stats s;
	
	public string property1, property2, property3, property4, basetext;
	
	public item(string name, int itemType, float minDamage, float maxDamage, int health, Texture2D texture, stats s, string pro1, string pro2, string pro3, string pro4, string basetext, int rarity) {
		this.itemName = name;
		this.minDamage = minDamage;
		this.maxDamage = maxDamage;
		this.itemTexture = texture;
		this.s = s;
		this.itemtype = itemType;
		this.health = health;
		
		if(itemType == 0) {
			this.itemtypetext = "Sword";
		}
		else if(itemType == 1) {
			this.itemtypetext = "Helmet";
		}
		else if(itemType == 2) {
			this.itemtypetext = "Armor";
		}
		else if(itemType == 3) {
			this.itemtypetext = "Ring";
		}
		
		// Rarity 1 keeps the white default color; any other value leaves raritytext null.
		switch (rarity) {
		case 1:
			this.raritytext = "Common";
			break;
			
		case 2:
			this.raritytext = "Rare";
			rarityColor = "<color=yellow>";
			break;
			
		case 3:
			this.raritytext = "Legendary";
			rarityColor = "<color=orange>";
			break;
			
		default:
		   break;
		} 
		
		this.basetext = basetext;
		
		this.property1 = pro1;
		this.property2 = pro2;
		this.property3 = pro3;
		this.property4 = pro4;
		
		} 

	void Start () {
	
	}
	
	void Update () {
	
	}
}
