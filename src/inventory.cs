/*
 * Handles what the player can pick up or open. Each frame Update clears the static onGround and
 * onGroundPotion, fills them from the first potion and first item found within 10 units, and acts
 * on the A or S key; OnGUI then draws panels from those statics. The four equipped slots are
 * static and indexed by item type 0 to 3. A nearby potion takes priority: while one is set, the
 * item panel is hidden and items ignore A and S. A chest in range is opened with A at the cost of
 * one key.
 */
using UnityEngine;

public class inventory : MonoBehaviour {
	
	private bool inventoryOn;
	
	public GUIStyle style;
	
	/// <summary>
	/// Shared by every inventory instance and kept across scene loads while the program runs;
	/// itemtype is the index.
	/// </summary>
	public static item[] equipped = new item[4];
	public static item onGround;
	
	public GUIStyle pixelfont;
	public GUIStyle pixelfontLeftAlign;
	public GUIStyle background;
	
	public static potion onGroundPotion;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnGUI () { 
		if(onGround != null && onGroundPotion == null){
		
			
			// The ground item's panel is anchored bottom-right and the equipped one bottom-left,
			// using fixed pixel offsets.
			GUI.Box (new Rect (Screen.width - 450, Screen.height - 270, 400, 225), string.Empty, background); // image
			
			GUI.Label(new Rect(Screen.width - 450, Screen.height - 330, 400, 175), "On Ground:", pixelfont);
			GUI.Label(new Rect(Screen.width - 350, Screen.height - 240, 200, 30), "<size=15>" + onGround.rarityColor + onGround.itemName + "</color></size>", pixelfont);
			GUI.Label(new Rect(Screen.width - 430, Screen.height - 210, 200, 30), "<size=24>" + onGround.basetext + "</size>", pixelfontLeftAlign);
			GUI.Label(new Rect(Screen.width - 430, Screen.height - 180, 200, 30), "<color=white>" + onGround.property1 + "</color>", pixelfontLeftAlign);
			GUI.Label(new Rect(Screen.width - 430, Screen.height - 160, 200, 30), "<color=white>" + onGround.property2 + "</color>", pixelfontLeftAlign);
			GUI.Label(new Rect(Screen.width - 430, Screen.height - 140, 200, 30), "<color=white>" + onGround.property3 + "</color>", pixelfontLeftAlign);
			GUI.Label(new Rect(Screen.width - 430, Screen.height - 120, 200, 30), "<color=white>" + onGround.property4 + "</color>", pixelfontLeftAlign);
			GUI.Label(new Rect(Screen.width - 350, Screen.height - 80, 200, 30), "<color=yellow>A - Equip   S - Destroy</color>", pixelfont);
			
			// Indexing by onGround.itemtype needs it to be in 0 to 3.
			if (equipped[onGround.itemtype] != null){
				
				//equipped item
				
				GUI.Box (new Rect (50, Screen.height - 270, 400, 225), string.Empty, background); // image
				
				GUI.Label(new Rect(50, Screen.height - 330, 400, 175), "Equipped:", pixelfont);
				GUI.Label(new Rect(150, Screen.height - 240, 200, 30), "<size=15>" + equipped[onGround.itemtype].rarityColor + equipped[onGround.itemtype].itemName + "</color></size>", pixelfont);
				GUI.Label(new Rect(70, Screen.height - 210, 200, 30), "<size=24>" + equipped[onGround.itemtype].basetext + "</size>", pixelfontLeftAlign);
				GUI.Label(new Rect(70, Screen.height - 180, 200, 30), "<color=white>" + equipped[onGround.itemtype].property1 + "</color>", pixelfontLeftAlign);
				GUI.Label(new Rect(70, Screen.height - 160, 200, 30), "<color=white>" + equipped[onGround.itemtype].property2 + "</color>", pixelfontLeftAlign);
				GUI.Label(new Rect(70, Screen.height - 140, 200, 30), "<color=white>" + equipped[onGround.itemtype].property3 + "</color>", pixelfontLeftAlign);
				GUI.Label(new Rect(70, Screen.height - 120, 200, 30), "<color=white>" + equipped[onGround.itemtype].property4 + "</color>", pixelfontLeftAlign);
			}
			else if (equipped[onGround.itemtype] == null) {
				// Empty slot: a placeholder panel names the missing type, e.g. No Helmet equipped.
				GUI.Box (new Rect (50, Screen.height - 270, 400, 225), "Equipped:", background);
				GUI.Label(new Rect(50, Screen.height - 330, 400, 175), "Equipped:", pixelfont);
				GUI.Label(new Rect(150, Screen.height - 175, 200, 30), "No " + onGround.itemtypetext + " equipped", pixelfont);
			}
		
		}
		
		if(onGroundPotion != null){
			GUI.Box (new Rect ((Screen.width/2) - 200, Screen.height - 270, 400, 225), "On Ground:", background); // image
			
			GUI.Label(new Rect((Screen.width/2) - 100, Screen.height - 230, 200, 30), "<size=15>" + onGroundPotion.name + "</size>", pixelfont);
			GUI.Label(new Rect((Screen.width/2) - 100, Screen.height - 80, 200, 30), "<color=yellow>A - Drink   S - Destroy</color>", pixelfont);
			// The effect text appears only after drinkPotion has marked this effect index in
			// universal.drunk.
			if(universal.drunk[onGroundPotion.effect]){
				GUI.Label(new Rect((Screen.width/2) - 100, Screen.height - 160, 200, 30), onGroundPotion.effectColor + onGroundPotion.effectDescriptionLabel + "</color>", pixelfont);
			}
			else {
				GUI.Label(new Rect((Screen.width/2) - 100, Screen.height - 160, 200, 30), "Effect not yet discovered", pixelfont);
			}
		}
	}
	
	/// <summary>
	/// Applies one effect by index, records it as discovered, then updateStats recomputes derived
	/// stats. Example: effect 0 at hp 53 removes 53/5 = 10 to leave 43; effect 2 at maxhpbase 60
	/// adds 10.
	/// </summary>
	void drinkPotion(potion pot) {
		if(pot.effect == 0){
				universal.drunk[0] = true;
				charstats.hp = charstats.hp - (charstats.hp/5);
			}
			else if(pot.effect == 1){
				universal.drunk[1] = true;
				charstats.damageFromPotions ++;
			}
			else if(pot.effect == 2){
				universal.drunk[2] = true;
				charstats.maxhpbase += charstats.maxhpbase/6;
			}
			else if(pot.effect == 3){
				universal.drunk[3] = true;
				charstats.damageFromPotions -= 3;
			}
			else if(pot.effect == 4){
				universal.drunk[4] = true;
				charstats.attackSpeedbase += 8;
			}
			else if(pot.effect == 5){
				universal.drunk[5] = true;
				charstats.attackSpeedbase -= 16;
			}
			else {
				print("This potion doesn't do anything! Edit the inventory script!");
			}
			charstats.updateStats();
	}
	
	// Update is called once per frame
	void Update () {
		// Reset first so the panels vanish as soon as nothing is in range.
		onGround = null;
		onGroundPotion = null;
		
		
		foreach(GameObject pot in GameObject.FindGameObjectsWithTag("potion")) {
			potioncollect potcol = pot.GetComponent<potioncollect>();
			float dist = Vector3.Distance(transform.position, potcol.transform.position);
			
			
			// The first potion within 10 units in search order is shown; the break at the end of
			// this block stops the scan there.
			if(dist < 10){
				onGroundPotion = new potion(potcol.name, potcol.effect, potcol.color);
			
				if (Input.GetKeyDown("a")){
					Destroy(pot);
					// The game object is destroyed, but its data was already copied into
					// onGroundPotion, so drinking and the notification still work.
					drinkPotion(onGroundPotion);
					charstats.showNotification(onGroundPotion.effectDescriptionDrink, 50);
					break;
				}
				
				else if(Input.GetKeyDown("s")) {
					Destroy(pot);
				}
				
				break;
			}
		}

		foreach(GameObject it in GameObject.FindGameObjectsWithTag("Item")) {
			collect colls = it.GetComponent<collect>();
			float distance = Vector3.Distance(transform.position, colls.transform.position);
			
			if(distance < 10) {
				onGround = new item(colls.itemName, colls.itemtype, colls.minDamage, colls.maxDamage, colls.health, colls.texture, colls.s, colls.propertytext[0], colls.propertytext[1], colls.propertytext[2], colls.propertytext[3], colls.basetext, colls.rare);
				// Equipping waits while a potion is near, matching OnGUI, which hides the item
				// panel then.
				if (Input.GetKeyDown("a") && onGroundPotion == null){
					switch(onGround.itemtype)	{
						case 0:
							
							equipped[0] = onGround;
							
							break;
						
						case 1:
							
							equipped[1] = onGround;
							
							break;
						
						case 2:
							equipped[2] = onGround;
							break;
						
						
						case 3:
							equipped[3] = onGround;
							break;
						}
						
						// Runs after the slot is filled so the stats include the new item; any
						// healOnEquip is added afterwards and capped at maxhp.
						charstats.updateStats();
						if(onGround.s.healOnEquip > 0) {
							charstats.displayChangedHealth(2);
							charstats.hp += onGround.s.healOnEquip;
							if(charstats.hp > charstats.maxhp) {
								charstats.hp = charstats.maxhp;
							}
						}
						
						Destroy (it);
						break;
					}
					else if(Input.GetKeyDown("s") && onGroundPotion == null) {
						Destroy(it);
						break;
					}
					// Item in range but no key pressed: stop scanning so only one item is
					// considered per frame.
					break;
			}
		}
		
		foreach(GameObject chests in GameObject.FindGameObjectsWithTag("chest")) {
			chest ches = chests.GetComponent<chest>();
			float distance = Vector3.Distance(transform.position, ches.transform.position);
			if(distance < 10) {
				// A consumes one key to open a closed chest; with no keys it only shows a notice,
				// and an open chest ignores A.
				if (Input.GetKeyDown("a") && !chests.GetComponent<chest>().isOpen) {
					if(charstats.amountKeys > 0) {
						charstats.amountKeys --;
						chests.GetComponent<chest>().open();
						break;
					}
					else if(charstats.amountKeys <= 0){
						charstats.showNotification("I don't have a key", 50);
						break;
					}
				}
				break;
			}
		}
	}
}
