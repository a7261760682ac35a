using UnityEngine;

public class store : MonoBehaviour {

	public GUIStyle storestyle;

	//0 attack speed, 1 health, 2 damage, last difficulty
	public static int[] upgradeLevels = new int[4];

	private string[] upgradeNames = new string[] {"Attack speed", "Health", "Damage"};
	private string[] upgradeKeys = new string[] {"AtkspdUPG", "HealthUPG", "DamageUPG"};

	private int selected;
	private string message = string.Empty;
	private bool alreadyFading;

	// Use this for initialization
	void Start () {
		GetComponent<fade>().StartFade(new Color(0, 0, 0, 0), 3f, false);
	}

	void OnGUI () {
		GUI.Label(new Rect(Screen.width/2-100, 50, 200, 30), "<size=40>Store</size>", storestyle);
		GUI.Label(new Rect(Screen.width/2-100, 120, 200, 30), "<color=yellow>You have " + mainmenu.totalCoins + " Coins</color>   Hero tokens: " + mainmenu.heroTokens, storestyle);

		for(int i = 0; i < upgradeNames.Length; i++) {
			GUI.Label(new Rect(Screen.width/2-200, 180 + i*40, 400, 30), cursor(i) + upgradeNames[i] + " level " + upgradeLevels[i] + " - " + price(i) + " Coins", storestyle);
		}
		GUI.Label(new Rect(Screen.width/2-200, 180 + upgradeNames.Length*40, 400, 30), cursor(upgradeNames.Length) + "Difficulty " + upgradeLevels[upgradeLevels.Length - 1] + " - 1 Hero token", storestyle);

		GUI.Label(new Rect(Screen.width/2-200, 380, 400, 30), "<color=red>" + message + "</color>", storestyle);
		GUI.Label(new Rect(Screen.width/2-200, 450, 400, 30), "<size=15>Up and down arrows - Choose   Z - Buy   X - Return to main menu</size>", storestyle);
	}

	string cursor(int line) {
		if(line == selected) {
			return "> ";
		}
		return "  ";
	}

	int price(int upgrade) {
		return 100 * (upgradeLevels[upgrade] + 1);
	}

	void buy () {
		if(selected < upgradeNames.Length) {
			if(mainmenu.totalCoins < price(selected)) {
				message = "Not enough coins";
				return;
			}
			mainmenu.totalCoins -= price(selected);
			upgradeLevels[selected]++;
			PlayerPrefs.SetInt(upgradeKeys[selected], upgradeLevels[selected]);
		}
		else {
			if(mainmenu.heroTokens < 1) {
				message = "You need a hero token. Defeat the boss to get one";
				return;
			}
			mainmenu.heroTokens--;
			upgradeLevels[upgradeLevels.Length - 1]++;
			charstats.difficulty = upgradeLevels[upgradeLevels.Length - 1];
			PlayerPrefs.SetInt("Difficulty", charstats.difficulty);
		}
		message = string.Empty;
		PlayerPrefs.SetInt("gold", mainmenu.totalCoins);
		PlayerPrefs.SetInt("tokens", mainmenu.heroTokens);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.UpArrow) && selected > 0) {
			selected--;
		}
		if(Input.GetKeyDown(KeyCode.DownArrow) && selected < upgradeNames.Length) {
			selected++;
		}
		if(Input.GetKeyDown(KeyCode.Z) && !alreadyFading) {
			buy();
		}
		if(Input.GetKeyDown(KeyCode.X) && !alreadyFading) {
			GetComponent<fade>().StartFade(new Color(0, 0, 0, 1), 3f, true);
			alreadyFading = true;
		}
		if(fade.doneFading) {
			Application.LoadLevel("mainmenu");
		}
	}
}
