using UnityEngine;

/// <summary>
/// Death screen: Start picks a random tip, begins a fade and resets the dungeon depth and character
/// stats. OnGUI draws the message and tip. Update waits for Z to restart or X for the main menu,
/// then loads that scene once the fade reports done.
/// </summary>
public class death : MonoBehaviour {
	public GUIStyle deathstyle; 
	
	private bool restart;
	private bool alreadyFading;

	//random TIPS when you die
	private int tiprandom;
	/// <summary>
	/// Each tip is placed inside a rich-text label, and one of them is chosen at random once in
	/// Start.
	/// </summary>
	private string[] tips = new string[] {"If you bounce off an enemy you can jump again in the air.", "The exit is always in the bottom right corner of the map.", "You are immune to damage until you move or strike.", "If you are out of bombs you can mine blocks by pressing C, but it costs 10 life.", "Bombs are thrown in the direction you are facing. Don't move if you want to lay bombs.", "Chest always contain a rare or better item.", "If a property of an item has yellow text, it has double its usual value. Orange text means the property is triple the usual value. These items can be insanely powerful", "You can damage every enemy except moving blocks in the temple levels by jumping on top of them. Some items increase the damage you deal this way.", "Common items generate with 2 properties, rares with 3 and legendaries with 3 properties and 1 unique legendary property. Rarity colors in order: white, yellow, orange", "Revenge damage means damage you deal during the brief immunity period after being hurt."};


	void Start () {
		tiprandom = Random.Range(0, tips.Length);
		GetComponent<fade>().StartFade(new Color(0, 0, 0, 0), 3f, false);
		// Both resets run as soon as the screen appears, before the player chooses to restart or
		// leave.
		universal.currentDungeonDepth = 0;
		charstats.performReset();
	}
	
	//Kuolemisteksti
	void OnGUI () {
		GUI.Label(new Rect(Screen.width/2-250, Screen.height/2, 500, 30), "You have died. Press Z to restart. \n\nPress X to return to main menu.", deathstyle);
		GUI.Label(new Rect(Screen.width/2-400, Screen.height/2+100, 800, 30), "<size=15><color=yellow>TIP: </color>" + tips[tiprandom] + "</size>", deathstyle);
	}
	
	void Update () {
		// alreadyFading ignores any later key press, so the first choice fixes restart and the
		// fade is not started again.
		if(Input.GetKeyDown(KeyCode.Z) && !alreadyFading) {
			GetComponent<fade>().StartFade(new Color(0, 0, 0, 1), 3f, true);
			alreadyFading = true; restart = true;
		} 
		if(Input.GetKeyDown(KeyCode.X) && !alreadyFading) {
			GetComponent<fade>().StartFade(new Color(0, 0, 0, 1), 3f, true);
			alreadyFading = true; restart = false;
		}
		// fade.doneFading is static and checked every frame, so the chosen scene loads on the
		// first frame it reads true.
		if(fade.doneFading == true) {
			if(restart == false) {
				Application.LoadLevel("mainmenu");
			} else {
				Application.LoadLevel("maingame");
			}
		}
	}
}
