using UnityEngine;

public class universal : MonoBehaviour {

	//Global music. Music changes can be done from here.
	public AudioClip cavernMusic;
	public AudioClip dungeonMusic;
	public AudioClip lavaMusic;
	public AudioClip bossMusic;

	private AudioClip playedMusic;


	public static int currentDungeonDepth = 0; //Global variable
	private string prevLevel;

	public static int[] potioneffects = new int[6];
	public static string[] potionnames = new string[6];
	
	public static bool[] drunk = new bool[10];

	//Global variable
	public static bool isTextScene = false;


	public static string[] prefixes = {"SOLITUDE","DEMON","MINOTAUR","MANTICORE","HYDRA","PHOENIX", "DRAKE", "WYVERN", "GOLEM", "DRAGON", "ELDER", "HERO",
		"PAIN", "POWER", "CHAOS", "LAST", "DIAMOND", "SILVER", "GOLD", "HEAVY", "UNIVERSE", "LIFE", "EARTH", "FIRE", "ELEMENT", "HASTE",
		"FEATHER", "SURPRISE", "ETERNITY", "TIME", "EMERALD", "RUBY", "WATER", "AIR", "TORNADO", "CRYSTAL", "TROLL", "ACID", "SALT", "ENERGY",
		"ORDER", "GROWTH", "MOON", "SUN", "UNIVERSE", "FOX", "WOLF", "CAT", "TREANT", "CYCLOPS", "CENTAUR", "GRATITUDE", "RUNE", "CALM", "BITTER",
		"HEART", "STEALTH", "CLARITY", "KINDNESS", "SCORPION", "LUCK"};


	public static string[] potiontypes = {"WATER", "WINE", "VODKA", "ELIXIR", "TEQUILA", "BEVERAGE", "BEER", "CIDER", "OIL", "SAUCE", "LIQUID", "SALVE", "UNGUENT",
		"COFFEE", "TEA", "MILK", "JUICE", "EXTRACT", "CREAM", "NECTAR", "COCKTAIL", "POTION", "JAM", "GIN", "TONIC", "SAKE", "NECTAR", "SMOOTHIE", "TISANE", "ALE",
		"MEAD", "WHISKY", "BRANDY", "LIQUEUR", "MEDICINE", "PHILTER", "MIXTURE", "REMEDY", "BREW", "LIBATION", "SERUM", "BALM"};


	void OnLevelWasLoaded(){

		//Depending on theme of the level played music will be different.
		//If in menu or transition all the music will be paused.
		//This is called every time a new level is generated.
		//Called after new scene is created.
		if(generate.levelTheme == "cavern")
			playedMusic = cavernMusic;
		else if(generate.levelTheme == "dungeon")
			playedMusic = dungeonMusic;
		else if(generate.levelTheme == "boss")
			playedMusic = bossMusic;
		else if(generate.levelTheme == "bossprep")
			playedMusic = null;
		else if(generate.levelTheme == "lava")
			playedMusic = lavaMusic;

		if(!charstats.gameRunning)
			playedMusic = null;
		else{
			isTextScene = true;
		}
		audio.clip = playedMusic;		
		if(generate.levelTheme != Move.previousLevel && charstats.gameRunning)
			audio.Play();
	}

	public static void generatePotions(){ //called at start of this script.
		for(int i = 0; i < potionnames.Length; i++){ // 6 potions to generate
			potioneffects[i] = -1;
			potionnames[i] = prefixes[Random.Range(0,prefixes.Length)] + " " + potiontypes[Random.Range(0,potiontypes.Length)];
		}
		for(int i = 0; i < potioneffects.Length; i++){
			int placement = Random.Range(0,potioneffects.Length);
			while(potioneffects[placement] != -1){
				placement = Random.Range(0,potioneffects.Length);
			} //randomize where (which effect) each potion is located in the array
			potioneffects[placement] = i;
		}
	}

	// Use this for initialization
	void Start () {
		generatePotions();
		//Control of the music. Which song is played.
		audio.clip = cavernMusic;
		if(charstats.gameRunning)
			audio.Play();
	}
	//Fullscreen toggle
	void Update () {
		if(Input.GetKeyDown(KeyCode.F))
			Screen.fullScreen = !Screen.fullScreen;
	}
}
