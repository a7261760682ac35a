/*
 * Runs the title screen. Start fades in and copies saved coins, tokens, upgrade levels and
 * difficulty from PlayerPrefs into static fields. OnGUI draws the title, the prompts and an
 * optional credits panel, and Update turns Z or X into a single fade-out. Once the static
 * fade.doneFading flag is set, Update loads the testi scene, or the store scene if X was pressed.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	
	public Texture2D mainmenuBG;
	
	public GUIStyle mainmenustyle;
	
	public Transform background;
	
	public Material cavernBG;
	
	public GUIStyle credits;
	
	/// <summary>
	/// Set by the first Z or X press so a later press cannot restart the fade or change the
	/// destination.
	/// </summary>
	private bool alreadyFading;
	
	public static int totalCoins;
	public static int heroTokens;
	
	/// <summary>
	/// Chooses which scene loads after the fade; it stays false for Z.
	/// </summary>
	private bool goingToStore;
	
	private bool creditsOpen;
	
	// Use this for initialization
	void Start () {
		GetComponent<fade>().StartFade(new Color(0, 0, 0, 0), 3f, false);
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with 0 coins and
		// difficulty 0.
		totalCoins = PlayerPrefs.GetInt("gold");
		
		heroTokens = PlayerPrefs.GetInt("tokens");
		
		store.upgradeLevels[0] = PlayerPrefs.GetInt("AtkspdUPG");
		store.upgradeLevels[1] = PlayerPrefs.GetInt("HealthUPG");
		store.upgradeLevels[2] = PlayerPrefs.GetInt("DamageUPG");
		// Difficulty is kept in the last upgradeLevels slot and is also copied to
		// charstats.difficulty for use during play.
		store.upgradeLevels[store.upgradeLevels.Length - 1] = PlayerPrefs.GetInt("Difficulty");
		charstats.difficulty = PlayerPrefs.GetInt("Difficulty");
		
		background.renderer.material.mainTextureScale = new Vector2(50, 50);
		// Instantiate copies background as it is now, so the copy has the texture scale set above,
		// while the material and scale set below change only the background reference itself.
		Instantiate(background, background.transform.position, background.rotation);
		background.renderer.material = cavernBG;
		background.localScale = new Vector3(50, 50, 0.01f);

	}
	
	void OnGUI () {
		
		GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-200, 200, 30),"<size=55>The Dead Caves</size>", mainmenustyle);
		GUI.Label(new Rect(Screen.width/2-50,Screen.height/2-10, 100, 30), "Press Z to Start", mainmenustyle);
		GUI.Label(new Rect (100, Screen.height-50, 100, 30), "<size=10>Press C to view credits</size>", mainmenustyle);
		GUI.Label(new Rect(Screen.width/2-50,Screen.height/2+100, 100, 30), "Press X to Enter the Store\n\n<color=yellow>You have " + totalCoins + " Coins</color>", mainmenustyle);
		
		// C toggles this flag; the panel draws over the menu labels in the same pass.
		if(creditsOpen){
			GUI.Box (new Rect (Screen.width/2 - 400, Screen.height/2 - 200, 800, 400), string.Empty, credits);
			// headers
			
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 200, 100, 30), "Programming and art by Dorledor on Kongregate", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 155, 100, 10), "<size=10>MUSIC</size>", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 140, 100, 10), "Cavern: Digya by Kevin MacLeod (<color=yellow>incompetech.com</color>)", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 130, 100, 10), "Temple: The Snow Queen by Kevin MacLeod (<color=yellow>incompetech.com</color>)", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 120, 100, 10), "Lava: Unlight by Kevin MacLeod (<color=yellow>incompetech.com</color>)", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 110, 100, 10), "Boss: Darkest Knight by DST (<color=yellow>nosoapradio.us</color>)", credits);
			
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 65, 100, 10), "<size=10>SOUNDS</size>", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 50, 100, 10), "light_crate_smash2 by bramblefox", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 40, 100, 10), "Explosion by Grey Lantern", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 30, 100, 10), "8-bit Hurt by pixelwren", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 20, 100, 10), "8-bit Explosion by pixelwren", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 - 10, 100, 10), "jump_1 by echoharbor", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2, 100, 10), "famikick by Quillby", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 + 10, 100, 10), "coin object by dornet", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 + 20, 100, 10), "Glass Break 02 by Pale Comet", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 + 30, 100, 10), "1_Knife_Slash_A by Ostravel", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 + 40, 100, 10), "Whoosh_01 by rowan_k456", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 + 50, 100, 10), "sword04 by Velmo", credits);
			GUI.Label(new Rect(Screen.width/2 - 375, Screen.height/2 + 60, 100, 10), "<color=yellow>From freesound.org</color>", credits);

		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("z") && !alreadyFading) {
			alreadyFading = true;
			
			// Fades to opaque black over 3 seconds; the scene load below waits until the fade is
			// done.
			GetComponent<fade>().StartFade(new Color(0, 0, 0, 1), 3f, true);
			
		}
		
		if(Input.GetKeyDown("x") && !alreadyFading) {
			alreadyFading = true;
			
			goingToStore = true;
			
			GetComponent<fade>().StartFade(new Color(0, 0, 0, 1), 3f, true);
		}
		
		// The credits toggle also works during a fade, unlike Z and X.
		if(Input.GetKeyDown("c")){
			creditsOpen = !creditsOpen;
		}
	
	
		// Checked every frame; the load happens once the fade component reports done.
		if(fade.doneFading) {
			if(!goingToStore) {
				Application.LoadLevel("testi");
			}
			else if(goingToStore) {
				Application.LoadLevel("store");
			}
		}
	}
}
