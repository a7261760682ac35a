/*
 * Builds a random tile level when the scene wakes. The theme follows charstats.dungeonLevel, an
 * integer grid gameField of tile ids is filled, and each id that maps to a prefab is then
 * instantiated 10 units apart, with rows counting down the screen. Awake sets the sizes and walk
 * weights, and propertiesByTheme picks the background and the boss map sizes. generateMap then
 * runs in order: recursive platform walks, makeSpecial for enemies, loot, ladders and structures,
 * zigzagFill tunnels from the start to the exit, decorations, fixed start and exit cells, and
 * finally makeTiles. All helpers share gameField, mapWidth and mapHeight, while decorations and
 * wooden backdrops are instantiated at once instead of being stored in the grid.
 */
using UnityEngine;

public class generate : MonoBehaviour {
        public Transform dungeon_bg;
        public Transform cavern_bg;
        public Transform lava_bg;
        public Material cavernBG;
        public Material dungeonBG;
        public Material lavaBG;
        /// <summary>
        /// Set by propertiesByTheme to one of the three background prefabs; Awake scales and moves
        /// it, then instantiates a copy, which takes that scale with it.
        /// </summary>
        Transform background;
        public Transform regularTile;
        public Transform regularTile2;
        public Transform regularTile3;
        public Transform regularTile4;
        public Transform regularTile5;
        public Transform regularTileGrass;
        public Transform dungeonTile;
        public Transform dungeonTile2;
        public Transform dungeonTile3;
        public Transform dungeonTileTop;
        public Transform lavaTile;
        public Transform lavaTile2;
        public Transform lavaTile3;
        public Transform lavaTileTop;
        public Transform rockTile;
        public Transform character;
        public Transform leftShooter;
        public Transform rightShooter;
        public Transform crate;
        public Transform chest;
        public Transform enemy;
        public Transform bat;
        public Transform downspikes;
        public Transform spider;
        public Transform exit;
        public Transform ladder;
        public Transform wizard;
        public Transform spikeball;
        public Transform bird;
        public Transform bossBeholder;
        public Transform coin;
        public Transform key;
        public Transform redwizard;
        public Transform unbreakable;
        public Transform ceilingSpikes;
        public Transform woodtile;
        public Transform woodbg;
        public Transform randomItem;
        public Transform randomPotion;
        public Transform vase;
        public Transform bombcollect;
        public Transform healthcollect;
	public Transform caverndeco1;
	public Transform caverndeco2;
	public Transform caverndeco3;
	public Transform dungeondeco1;
	public Transform dungeondeco2;
	public Transform dungeondeco3;
	public Transform lavadeco1;
	public Transform lavadeco2;
	public Transform lavadeco3;
	public Transform lavashower;
	public Transform reaper;
	public Transform torch;
	public Transform itemSpawner;
	/// <summary>
	/// Awake sets all three entries to empty strings on every wake, so nothing written during the
	/// previous level remains.
	/// </summary>
	public static string[] mapmods = new string[3];
	/// <summary>
	/// Defaults only: Awake resets the size to 50 by 50 and propertiesByTheme may shrink it before
	/// generateMap copies it back in.
	/// </summary>
	int mapWidth = 50;
	int mapHeight = 50;
	/// <summary>
	/// Spacing in columns (X) and rows (Y) between the seed cells where generateMap starts platform
	/// walks.
	/// </summary>
	int platformFrequencyX = 5;
	int platformFrequencyY = 5;
	/// <summary>
	/// Percentage thresholds over createPlatform's 0..100 roll; Awake keeps the two summing to 100,
	/// horizontal steps first, then vertical.
	/// </summary>
	int verticalGeneration = 20;
	int horizontalGeneration = 80;
	/// <summary>
	/// Static and set only in Awake; every other method branches on these string values, so a new
	/// theme needs a case in each of them.
	/// </summary>
	public static string levelTheme = "cavern";
	/// <summary>
	/// Scratch depth reused by makeTiles for each tile it spawns.
	/// </summary>
	float layer = 60f;
	int random;
	/// <summary>
	/// getTileFromId places a crate on an empty cell when a 1..1000 roll is below this, so 7 times
	/// in 1000.
	/// </summary>
	int crateSpawn = 8;
	/// <summary>
	/// Spiders appear when a 1..100 roll is below this, so 6 percent of candidate cells.
	/// </summary>
	int spiderSpawn = 7;
	/// <summary>
	/// Row cursor for the downward ladder walk in makeSpecial.
	/// </summary>
	int ladderY;
	int modAmount;


	void Awake() {
		Application.targetFrameRate = 45;
		// Levels up to 5 (zero and negative values included) are cavern, 6 to 10 dungeon, 11 to 15
		// lava, exactly 16 the bossprep room, and anything above 16 the boss arena.
		if(charstats.dungeonLevel <= 5){
			levelTheme = "cavern";
		}else if(charstats.dungeonLevel > 5 && charstats.dungeonLevel <= 10){
			levelTheme = "dungeon";
		}else if(charstats.dungeonLevel > 10 && charstats.dungeonLevel <= 15){
			levelTheme = "lava";
		}else if(charstats.dungeonLevel == 16){
			levelTheme = "bossprep";
		}else{
			levelTheme = "boss";
		}

		mapmods[0] = string.Empty;
		mapmods[1] = string.Empty;
		mapmods[2] = string.Empty;
		mapWidth = 50;
		mapHeight = 50;
		// Integer Random.Range excludes its upper bound, so horizontal is 84..94 and vertical
		// 6..16.
		horizontalGeneration = Random.Range(84, 95);
		verticalGeneration = 100 - horizontalGeneration;
		platformFrequencyX = 6;
		platformFrequencyY = 7;
		// Walk length bounds for createPlatform: a walk can stop only after minSize+1 tiles and
		// must stop at maxSize; here 61..75 and 76..100.
		minSize = Random.Range(60,75);
		maxSize = Random.Range(76,101);
		// Dungeon levels use tighter seeds, almost no vertical steps and shorter walks of 29 to 50
		// tiles.
		if(levelTheme == "dungeon"){
			platformFrequencyX = 5;
			platformFrequencyY = 5;
			verticalGeneration = 4;
			horizontalGeneration = 96;
			minSize = 28;
			maxSize = 50;

		}

		// Must run before the texture scale and generateMap, because it picks the background and,
		// for the boss themes, shrinks mapWidth and mapHeight.
		propertiesByTheme();

		background.renderer.material.mainTextureScale = new Vector2(mapWidth, mapHeight);
		// startMin and startMax keep the rolled bounds for resets; maxSize is then reused as the
		// count of tiles placed by the current walk.
		startMin = minSize;
		startMax = maxSize;
		maxSize = 0;
		// Player starts at row 3, column 3 and the exit goes near the bottom right; on a 50 by 50
		// map endrow is 49 and endcol 47, and generateMap puts the exit two rows above endrow at
		// row 47.
		generateMap(3, 3, mapWidth, mapHeight, mapHeight - 1, mapWidth - 3);
			
		background.localScale = new Vector3(mapWidth, mapHeight, 0.01f);
		// Tiles sit at x = column*10 from 0 to (w-1)*10, so 5w-5 is their midpoint (245 for w =
		// 50); y mirrors this, and z 61 keeps the backdrop behind the tiles at 60.
		background.transform.position = new Vector3(mapWidth * 5 - 5, mapHeight * -5 + 5, 61);
		Instantiate (background, background.transform.position, background.rotation);	
	}
    
	//colors the background and sets the map size depending on the theme.
	void propertiesByTheme(){
		if(levelTheme == "cavern"){
			// Each channel is rolled separately; cavern and boss get light tints from 0.5 to 1,
			// dungeon leans to brown-orange, and lava and bossprep to dark red.
			Color bgcolor = new Color(Random.Range(0.5f, 1f),Random.Range(0.5f, 1f),Random.Range(0.5f, 1f), 1);
			background = cavern_bg;
			background.renderer.material = cavernBG;
			background.renderer.material.color = bgcolor
			;
		}else if(levelTheme == "dungeon"){
			Color bgcolor = new Color(Random.Range(0.55f, 0.9f),Random.Range(0.4f, 0.7f),Random.Range(0f, 0.3f), 1);
			background = dungeon_bg;
			background.renderer.material = dungeonBG;
			background.renderer.material.color = bgcolor;
		}else if(levelTheme == "lava"){
			Color bgcolor = new Color(Random.Range(0.45f, 0.8f),Random.Range(0f, 0.5f),Random.Range(0f, 0.3f), 1);
			background = lava_bg;
			background.renderer.material = lavaBG;
			background.renderer.material.color = bgcolor;
		}else if(levelTheme == "bossprep"){
			Color bgcolor = new Color(Random.Range(0.45f, 0.8f),Random.Range(0f, 0.5f),Random.Range(0f, 0.3f), 1);
			background = lava_bg;
			background.renderer.material = lavaBG;
			background.renderer.material.color = bgcolor;
			// The bossprep room is 8 wide and 5 high; generateMap builds no platforms here, only
			// fixed cells.
			mapHeight = 5;
			mapWidth = 8;
		}else if(levelTheme == "boss"){
			Color bgcolor = new Color(Random.Range(0.5f, 1f),Random.Range(0.5f, 1f),Random.Range(0.5f, 1f), 1);
			background = cavern_bg;
			background.renderer.material = cavernBG;
			background.renderer.material.color = bgcolor
			;
			// makeBossTiles places its ledges by offsets from these edges, so the layout assumes a
			// 30 by 18 field.
			mapHeight = 18;
			mapWidth = 30;
		}

	}
	
	
	/// <summary>
	/// Maps a gameField id to the prefab makeTiles instantiates; ids 0, 1 and 6 depend on the theme
	/// or a roll, and null means nothing is spawned.
	/// </summary>
	Transform getTileFromId(int id) {
		switch (id) {
		case -2:
			return null;
		case -1:
			return character;
		case 0:
			random = Random.Range(1,1001);
			// Empty cells on non-boss themes become crates 7 times in 1000; this roll overwrites
			// the shared random field on every call.
			if(random < crateSpawn && levelTheme != "boss" && levelTheme != "bossprep"){
				return crate;
			}else{
				return null;
			}
		case 1:
			if(levelTheme == "cavern"){
				// Roll 1..1000: 1..39 picks regularTile3 (39 values), 40..79, 80..119 and 120..159
				// each take 40, and the other 841 values give the plain regularTile.
				int tilePicker = Random.Range(1,1001);
				if(tilePicker < 40){
					return regularTile3;
				}else if(tilePicker >= 40 && tilePicker < 80){
					return regularTile2;
				}else if(tilePicker >= 80 && tilePicker < 120){
					return regularTile4;
				}else if(tilePicker >= 120 && tilePicker < 160){
					return regularTile5;
				}else{
					return regularTile;
				}
			}else if(levelTheme == "dungeon"){
				// Dungeon weights: 399 of 1000 for dungeonTile, 350 for dungeonTile2 and 251 for
				// dungeonTile3.
				int tilePicker = Random.Range(1,1001);
				if(tilePicker < 400){
					return dungeonTile;
				}else if(tilePicker >= 400 && tilePicker < 750){
					return dungeonTile2;
				}else{
					return dungeonTile3;
				}
			}else if(levelTheme == "lava"){
				// Lava weights: 799 of 1000 for lavaTile, 130 for lavaTile2 and 71 for lavaTile3.
				int tilePicker = Random.Range(1,1001);
				if(tilePicker < 800){
					return lavaTile;
				}else if(tilePicker >= 800 && tilePicker < 930){
					return lavaTile2;
				}else{
					return lavaTile3;
				}
			}else
				{
					// bossprep and boss use plain cavern solid tiles.
					return regularTile;
				}		
		case 2:
			return leftShooter;		
		case 3:
			return rightShooter;
		case 4:
			return chest;
		case 5:
			return enemy;
		case 6:
			// Flyer id 6 is a bird in cavern and dungeon and a bat in lava and the boss themes.
			if(levelTheme == "cavern" || levelTheme == "dungeon" ){
				return bird;
			}else{
				return bat;
			}
		case 7:
			return downspikes;
		case 8:
			return spider;
		case 9:
			return exit;
		case 10:
			return ladder;
		case 11:
			return wizard;
		case 12:
			return coin;
		case 13:
			return key;
		case 14:
			return unbreakable;
		case 15:
			return ceilingSpikes;
		case 16:
			return woodtile;
		case 17:
			return woodbg;
		case 18:
			return randomItem;
		case 19:
			return crate;
		case 20:
			return randomPotion;
		case 21:
			return vase;
		case 22:
			return bombcollect;
		case 23:
			return healthcollect;
		case 24:
			return regularTileGrass;	
		case 25:
			return rockTile;
		case 26:
			return dungeonTileTop;
		case 27:
			return lavaTileTop;
		case 28:
			return lavashower;
		case 29:
			return redwizard;
		case 30:
			return reaper;
		case 31:
			return torch;
		case 32:
			return spikeball;
		case 33:
			return itemSpawner;
		case 666:
			return bossBeholder;
		default:
			return null;
		}
	}

	//spawns decorations or structures
	void makeSpecial(){
		// Visits each interior cell once, top row first, so borders are only read as neighbours.
		// Later rules in the same cell overwrite earlier ones, and cells above and to the left
		// were already visited, so they may hold top tile ids 24, 26 or 27 where the == 1 tests
		// expect solid ground.
		for (int row = 1; row < mapHeight - 1; row++) 
		{			
			for (int column = 1; column < mapWidth - 1; column++) {
				// Neighbour values are read once per cell before any rule writes, so every rule
				// below tests this snapshot and not the updated cell.
				int current = gameField[row,column];
				int above = gameField[row-1,column];
				int under = gameField[row+1,column];
				int right = gameField[row,column+1];
				int left = gameField[row,column-1];
				int underright = gameField[row+1,column+1];
				int underleft = gameField[row+1,column-1];

				// One percent chance: an empty cell with solid ground on one side becomes a
				// shooter, id 2 against a wall on its right and id 3 against a wall on its left;
				// ladder cells are skipped.
				if(Random.Range(1, 101) < 2){
					if(left == 0 && right == 1 && current != 10){
					gameField[row,column] = 2;
					}
					if(left == 1 && right == 0 && current != 10){
					gameField[row,column] = 3;
					}
				}

				// Loot needs an empty cell on solid ground: chest 7 in 1000, random item 4 in
				// 1000, potion 1 percent.
				if(Random.Range(1, 1001) < 8 && under == 1 && current == 0){
					gameField[row, column] = 4; //chest
				}
				if(Random.Range(1, 1001) < 5 && under == 1 && current == 0){
					gameField[row, column] = 18; //random item
				}
				if(Random.Range(1, 101) < 2 && under == 1 && current == 0){
					gameField[row, column] = 20; //random potion
				}
 				// Lava only: an empty cell hanging under a solid ceiling with empty space below
 				// becomes a lava shower 9 percent of the time.
 				if(Random.Range(1, 101) < 10 && levelTheme == "lava" && current == 0 && under == 0 && above == 1){
					gameField[row, column] = 28; // lavashower
				}
 				if(Random.Range(1, 101) < 3 && under == 1 && current == 0){
 					// Two percent of floor cells get a pickup; a 1..100 roll under 70 gives bombs
 					// (69 percent), otherwise health.
 					int bombOrHeal = Random.Range(1,101);
 					if(bombOrHeal < 70){
						gameField[row, column] = 22; //bombs
 					}else{
 						gameField[row, column] = 23; //health
 					}	
 				}
				if(Random.Range(1, 101) < 6 && under == 1 && current == 0){
					gameField[row, column] = 21; //vase
				}
				// Spiders land on 6 percent of empty floor cells, only in cavern and lava.
				if(Random.Range(1, 101) < spiderSpawn){
					if(levelTheme == "cavern" || levelTheme == "lava"){
					if(under == 1 && current == 0){
				 		 gameField[row, column] = 8; //spider
				 }
			  }
				}
				// Ground enemies need a floor at least three cells wide (under, underleft,
				// underright solid) and open sides; 19 percent chance, and in the dungeon 74
				// percent of those are wizards and the rest reapers.
				if(Random.Range(1, 101) < 20 && under == 1 && current == 0 && left != 1 && right != 1 && underright == 1 && underleft == 1){
					if(levelTheme == "cavern"){
						gameField[row, column] = 5; //enemy
					}else if(levelTheme == "dungeon"){
						if(Random.Range(1, 101) < 75){
						gameField[row, column] = 11; // wizard
						}else{
							gameField[row, column] = 30; // reaper
						}
					}else if(levelTheme == "lava"){
						gameField[row, column] = 29; // redwizard
					}
 				}
				// Dungeon spikeballs float in open air: empty above, here and below, 3 percent.
				if(Random.Range(1, 101) < 4 && under == 0 && current == 0 && above == 0 && levelTheme == "dungeon"){
					gameField[row, column] = 32;	//spikeball
				}
				// Bats hang from a solid ceiling in open space, 5 percent.
				if(Random.Range(1, 101) < 6 && under == 0 && current == 0 && left == 0 && right == 0 && above == 1){
					gameField[row, column] = 6; //bat
				}

				// A one-cell pit between two solid walls with solid floor and open top gets spikes
				// 74 percent of the time.
				if(Random.Range(1, 101) < 75 && under == 1 && current == 0 && left == 1 && right == 1 && above == 0){
					gameField[row, column] = 7; //spikes
				}
				// Keys appear on 2 in 1000 floor cells.
				if(Random.Range(1, 1001) < 3 && under == 1 && current == 0){
					gameField[row, column] = 13; //key
				}

				// Five percent of surface solid cells with a solid side neighbour start a ladder
				// that digs straight down from this cell.
				if(Random.Range(1, 101) < 6 && current == 1 && above == 0){
					if(left == 1 || right == 1){
						gameField[row,column] = 10; //ladder
						ladderY = row;
						// Marks each lower row as ladder (id 10), overwriting whatever is there,
						// and never writes the bottom grid row.
						while(ladderY < mapHeight - 1 && column < mapWidth - 1){
							if(ladderY < mapHeight - 1){
							ladderY = ladderY + 1;
							}
							if(ladderY < mapHeight - 1 && column < mapWidth - 1){
							gameField[ladderY, column] = 10;
							}
							// && binds tighter than ||, so the walk stops on the last grid row, or
							// where a side neighbour is solid and the cell below is solid; a
							// ladder from row 10 stopping at row 14 fills rows 10 to 14.
							if(ladderY == mapHeight - 1 || (gameField[ladderY, column + 1] == 1 || gameField[ladderY, column - 1] == 1) && gameField[ladderY + 1,column] == 1){
								break;
							}
						}
					}
				}
				
				// Solid cells with open space above become the theme's top tile; the ladder check
				// above runs first, so a ladder top stays a ladder.
				if(gameField[row, column] == 1 && above == 0){
					if(levelTheme == "cavern"){
						gameField[row, column] = 24; //regulartile grass
					}else if(levelTheme == "dungeon"){
						gameField[row, column] = 26; //dungeon
					}else if(levelTheme == "lava"){
						gameField[row, column] = 27; //lava
					}
				}
				// Traps roll 3 in 1000 and must be more than 8 columns and more than 5 rows from
				// the previous trap; the static lastTrap position is not reset by Awake, so it
				// carries over between levels.
				if(Random.Range(1, 1001) <= 3 && Mathf.Abs(lastTrapX - column) > 8 && Mathf.Abs(lastTrapY - row) > 5){
					lastTrapX = column;
					lastTrapY = row;
					createTrap(row, column, Random.Range(1, 4), 25);
				}
				// Two in 1000 cells start a wooden build: 60 percent a cluster of five mini
				// structures, 30 percent a box up to 6 by 8, 10 percent a big two-storey
				// structure.
				if(Random.Range(1, 1001) <= 2){
					int structures = Random.Range(1, 101);
					if(structures <= 60){
						buildStructureFromMiniStructures(row, column, 5, 16, 4);
					}else if(structures > 60 && structures <= 90){
						createStructure(row, column, Random.Range(3, 7), Random.Range(4, 9));
					}else{
						createBigStructure(row, column, Random.Range(5, 8), Random.Range(7, 13));
					}
				}
			}
		}

	}
	
	//spawns decorations depending on the theme
	void decorations(){
		// Decorations are instantiated at once and never stored in gameField, so they do not block
		// tunnels or tiles; they run after tunnelling so they sit only on the final floors.
		for (int row = 1; row < mapHeight - 1; row++) 
		{			
			for (int column = 1; column < mapWidth - 1; column++) {
				int above = gameField[row-1, column];
				int current = gameField[row, column];
				int under = gameField[row + 1, column];

				if(levelTheme == "cavern"){
					// Cavern floor decorations on 1 or grass 24: rolls 1..79, 80..159 and 160..249
					// choose the three props, so about a quarter of floor cells get one.
					if((under == 1 || under == 24) && current == 0){
						int decoChance = Random.Range(1, 1001);
						if(decoChance < 80){
							spawnDecoration(row, column, caverndeco1);
						}else if(decoChance >= 80 && decoChance < 160){
							spawnDecoration(row, column, caverndeco2);
						}else if(decoChance >= 160 && decoChance < 250){
							spawnDecoration(row, column, caverndeco3);
						}
					}
				}else if(levelTheme == "dungeon"){
					// One roll per cell is shared by the floor and ceiling checks, so ranges
					// 1..359 (floor) and 360..419 (ceiling) never both fire on one cell.
					int decoChance = Random.Range(1, 1001);
					if(under == 1 || under == 26){
						if(current == 0){
							if(decoChance < 100){
								spawnDecoration(row, column, dungeondeco1);
							}else if(decoChance >= 100 && decoChance < 200){
								spawnDecoration(row, column, dungeondeco3);
							}else if(decoChance >= 200 && decoChance < 320){
								spawnDecoration(row, column, caverndeco3);
							}else if(decoChance >= 320 && decoChance < 360){
								spawnDecoration(row, column, torch);
							}
						}
					}
					// Dungeon ceilings hang dungeondeco2 under solid id 1 only; a surface tile
					// rewritten to 26 above does not count.
					if(above == 1 && current == 0){
						if(decoChance >= 360 && decoChance < 420){
						spawnDecoration(row, column, dungeondeco2);
						}
					}
				}else if(levelTheme == "lava"){
					int decoChance = Random.Range(1, 1001);
					if((under == 1 || under == 27) && current == 0){
						if(decoChance < 60){
							spawnDecoration(row, column, lavadeco1);
						}else if(decoChance >= 60 && decoChance < 120){
							spawnDecoration(row, column, lavadeco2);
						}else if(decoChance >= 120 && decoChance < 145){
							spawnDecoration(row, column, lavadeco3);
						}
					}
				}
			}
		}
	}
	
	//spawndecoration
	void spawnDecoration(int y, int x, Transform decoration){
		// Grid row y maps to world y = -10*y; depth 60.02 places props between the tiles at 60 and
		// the background at 61.
		Instantiate (decoration, new Vector3(x * 10,y * -10, 60.02f), decoration.rotation);	
	}
	
	/// <summary>
	/// minSize counts down and maxSize counts up during a platform walk; startMin and startMax hold
	/// the bounds Awake rolled so the counters can be reset.
	/// </summary>
	private int minSize;
	private int maxSize;
	private int startMin;
	private int startMax;
	
	/// <summary>
	/// Last cell zigzagFill wrote; generateMap starts each following tunnel leg from here so the
	/// legs join into one path.
	/// </summary>
	int randomSpotX;
	int randomSpotY;
	private int[,] gameField;
	int verticalPlatforms;
	
	/// <summary>
	/// Recursive random walk: each call writes one solid cell and recurses once in a rolled
	/// direction, forming a single chain that unwinds on any return. generateMap ignores the
	/// result.
	/// </summary>
	bool createPlatform(int startrow, int startcol){
		
		// Rolled before the bounds check so the roll sequence is the same whether or not this step
		// lands inside the grid.
		int possibility = Random.Range(0, 101);
		
		// Running off the grid ends the walk without resetting minSize and maxSize, so the next
		// walk keeps counting from their current values.
		if(startrow < 0 || startcol < 0 || startrow >= mapHeight || startcol >= mapWidth){
			return true;
		}
		// Reads as (roll >= 95 && minSize < 0) || maxSize >= startMax: after startMin+1 tiles each
		// step has a 6 in 101 chance to stop, and the walk stops outright at startMax tiles; both
		// counters are then reset.
		if(Random.Range(0, 101) >= 95 && minSize < 0 || maxSize >= startMax){
			minSize = startMin;
			maxSize = 0;
			return false;
		}
		
		// Wooden cells (16) are kept but still count towards the walk length.
		if(gameField[startrow,startcol] != 16){
			gameField[startrow,startcol] = 1;
		}
		minSize--;
		maxSize++;
		// With horizontal 88 and vertical 12: rolls 0..43 go left, 44..87 right, 88..93 down, and
		// 94..100 up.
		if(possibility < horizontalGeneration / 2){
			if(!createPlatform(startrow, startcol - 1)){
				return false;
			};
		}
		else if(possibility < horizontalGeneration){
			if(!createPlatform(startrow, startcol + 1)){
				return false;
			}				
		}else if(possibility < horizontalGeneration + verticalGeneration / 2){
			if(!createPlatform(startrow + 1, startcol)){
				return false;
			}
		}
		else if(!createPlatform(startrow -1 , startcol)){
			return false;
		}	
		return true;
	}
  
	//Caverns minerals, or tunnels
	void zigzagFill(int startY, int startX, int endY, int endX,int fill){
		// Iteration counter guarding the loop; after 10000 steps it prints and gives up.
		int amt = 0;
		// Carves a path cell by cell towards the end point; while both axes differ each step moves
		// on Y or X with equal chance, giving a staircase, and once one axis matches it goes
		// straight.
		while(!(startY == endY && startX == endX)){
			
			int above = 0;
			int under = 0;
			int right = 0;
			int left = 0;
			if(startY - 1 > 0){
				above = gameField[startY - 1, startX];
			}
			if(startY + 1 < mapHeight){
				under = gameField[startY + 1, startX];
			}
			if(startX + 1 < mapWidth){
				right = gameField[startY, startX + 1];
			}
			if(startX - 1 > 0){
				left = gameField[startY, startX - 1];
			}
			amt ++;
			if(amt > 10000){
					print("shit");
					break;
			}

			// Random.Range(1,3) returns 1 or 2, so each axis is picked half the time.
			if(startY > endY && startX > endX){
				if(Random.Range(1,3) == 1){
					startY--;
				}else{
					startX--;
				}
			}else if(startY > endY && startX < endX){
				if(Random.Range(1,3) == 1){
					startY--;
				}else{
					startX++;
				}		
			}else if(startY < endY && startX > endX){
				if(Random.Range(1,3) == 1){
					startY++;
				}else{
					startX--;
				}		
			}else if(startY < endY && startX < endX){
				if(Random.Range(1,3) == 1){
					startY++;
				}else{
					startX++;
				}		
			}else if(startY == endY){
				if(startX < endX){
					startX++;
				}else if(startX > endX){
					startX--;
				}else{
					break;
				}
			}else if(startX == endX){
				if(startY < endY){
					startY++;
				}else if(startY > endY){
					startY--;
				}else{
					break;
				}
			}
			// Stepping onto row 0 or column 0 or past the far edge ends the tunnel, and randomSpot
			// then keeps the previous cell.
			if(startX > 0 && startX < mapWidth && startY > 0 && startY < mapHeight){
				// A neighbour found holding a chest or spikes above, an inward-facing shooter at
				// the side, or a lava shower below is also overwritten with the fill value.
				if(above == 4 || above == 7){
					if(startY - 1 > 0){
						gameField[startY - 1, startX] = fill;
					}
				}
				if(left == 2 && startX - 1 > 0){
					gameField[startY, startX - 1] = fill;
				}
				if(right == 3 && startX + 1 < mapWidth){
					gameField[startY, startX + 1] = fill;
				}
				if(under == 28 && startY + 1 < mapHeight){
					gameField[startY + 1, startX] = fill;
				}
				// Ladders survive tunnels so a ladder column stays climbable when a tunnel crosses
				// it.
				if(gameField[startY,startX] != 10){
					gameField[startY,startX] = fill;
				}
			}else{
				break;
			}
			randomSpotX = startX;
			randomSpotY = startY;
		}		
    }
    
	//wooden fences
    void zigzagNonRandom(int startY, int startX, int length, int filling){
		int localAmount = 0;
		// Draws ceil((length-1)/4) segments, each three cells on row startY and three on the row
		// below from startX+2 to startX+4; width 10 gives 3 segments across startX to startX+12.
		for(int amt = 1; amt < length; amt = amt + 4){
			localAmount++;
			// Bounds keep startX+4 and startY+1 inside the grid; a segment that would cross the
			// edge ends the fence.
			if(startX > 0 && startX < mapWidth - 4 && startY > 0 && startY < mapHeight - 1){
				gameField[startY, startX] = filling;
				gameField[startY, startX + 1] = filling;
				gameField[startY, startX + 2] = filling;
				gameField[startY + 1, startX + 2] = filling;
				gameField[startY + 1, startX + 3] = filling;
				gameField[startY + 1, startX + 4] = filling;
				startX = startX + 4;
			}else{
				break;
			}
		}
    }
   
	//wooden decorations
   	void buildStructureFromMiniStructures(int centerPointY, int centerPointX, int blockAmount, int filling, int density){
		int amount = 0;
		// Scatters blockAmount mini structures at random points within density cells of the
		// centre, so density 4 covers a 9 by 9 area.
		while(amount < blockAmount) {
			int randomY;
			do{
				// Rerolls until the row falls inside 0..mapHeight; with the centre on an interior
				// row some values always qualify, so the loop ends.
				randomY = Random.Range (centerPointY - density, centerPointY + density + 1);
			}while(randomY < 0 || randomY > mapHeight);
			int randomX;
			do{
				randomX = Random.Range (centerPointX - density, centerPointX + density + 1);
			}while(randomX < 0 || randomX > mapWidth);
			// Type is 1..5 and the fill is always wood 16; the filling argument of this method is
			// not passed on.
			createMiniStructure (randomY, randomX, Random.Range (1, 6), 16);  
			amount++;
    	}
   	}
	
	//wooden/etc traps
   	void createTrap(int centerPointY, int centerPointX, int type, int filling){
   		// Type 1 builds a rock pit: a five-wide floor on the centre row, walls two high at both
   		// ends, spikes either side of a random item on the row above, and cleared air on top.
   		if(type == 1){
			//middle
   		if(centerPointY < mapHeight && centerPointY - 2 > 0 && centerPointX + 2 < mapWidth && centerPointX - 2 > 0){
   		gameField[centerPointY,centerPointX]  				= filling;
   			
			gameField[centerPointY,centerPointX - 1]  		= filling;
			gameField[centerPointY,centerPointX - 2] 		= filling;
   			
   		gameField[centerPointY,centerPointX + 1] 			= filling;
   		gameField[centerPointY,centerPointX + 2] 			= filling;		

   		gameField[centerPointY - 1 , centerPointX + 2] 		= filling;
   		gameField[centerPointY - 2, centerPointX + 2] 		= filling;
   		gameField[centerPointY - 2, centerPointX + 1] 		= 0;
   		gameField[centerPointY - 2, centerPointX] 			= 0;
   		gameField[centerPointY - 2, centerPointX - 1] 		= 0;
   		gameField[centerPointY - 1 , centerPointX + 1] 		= 7;
   		gameField[centerPointY - 1 , centerPointX - 1] 		= 7;
   		gameField[centerPointY - 1 , centerPointX ] 		= 18;

   		gameField[centerPointY - 1, centerPointX - 2] 		= filling;
   		gameField[centerPointY - 2 , centerPointX - 2] 		= filling;
   		}
   		
   		}else if(type == 2){
   		// Type 2 encloses a random item in a plus of rock on its four sides; diagonal cells are
   		// left as they were.
   		if(centerPointY + 1 < mapHeight && centerPointY - 1 > 0 &&  centerPointX + 1 < mapWidth && centerPointX - 1 > 0){
   		gameField[centerPointY,centerPointX] = 18;  
   			
   		gameField[centerPointY - 1,centerPointX] = filling;
		gameField[centerPointY + 1,centerPointX] = filling;
		gameField[centerPointY,centerPointX - 1] = filling;
		gameField[centerPointY,centerPointX + 1] = filling;	
   		} 		
   		}else if(type == 3){
   		// Type 3 is a row alternating spikes and potions (7, 20, 7, 20, 7) on five rock cells,
   		// with the row above cleared.
   		if(centerPointY + 1 < mapHeight && centerPointY - 1 > 0 && centerPointX + 2 < mapWidth && centerPointX - 2 > 0){
   		gameField[centerPointY , centerPointX - 2] 		= 7;
   		gameField[centerPointY, centerPointX - 1] 		= 20;
  		gameField[centerPointY, centerPointX] 			= 7;
  		gameField[centerPointY, centerPointX + 1] 		= 20;
  		gameField[centerPointY , centerPointX + 2] 		= 7;
			
  		gameField[centerPointY + 1 , centerPointX - 2] 	= filling;
		gameField[centerPointY + 1, centerPointX - 1]  	= filling;
		gameField[centerPointY + 1, centerPointX] 		= filling;
  		gameField[centerPointY + 1, centerPointX + 1] 	= filling;
  		gameField[centerPointY + 1, centerPointX + 2] 	= filling;		

  		gameField[centerPointY - 1 , centerPointX - 2] 	= 0;
  		gameField[centerPointY - 1 , centerPointX - 1] 	= 0;
  		gameField[centerPointY - 1 , centerPointX] 		= 0;
  		gameField[centerPointY - 1 , centerPointX + 1] 	= 0;
  		gameField[centerPointY - 1 , centerPointX + 2] 	= 0;
   		}   	
   }
   } 
   
  //creates small wooden decorations
   	void createMiniStructure(int centerPointY, int centerPointX, int type, int filling){
   		// Type 1 is a small wooden cup: the centre is emptied with wood on both sides and three
   		// cells below, a woodbg backdrop fills the centre and the three cells above, and the row
   		// under the cup is cleared.
   		if(type == 1){
   		if(centerPointY + 2 < mapHeight && centerPointX + 1 < mapWidth && centerPointX - 1 > 0){
   		gameField[centerPointY,centerPointX] = 0;
   			
 		gameField[centerPointY,centerPointX - 1] = filling;
 		gameField[centerPointY,centerPointX + 1] = filling;
   		gameField[centerPointY + 1,centerPointX - 1] = filling;
		gameField[centerPointY + 1,centerPointX] = filling;
		gameField[centerPointY + 1,centerPointX + 1] = filling;
 		
    	spawnDecoration(centerPointY , centerPointX, woodbg);
   		spawnDecoration(centerPointY - 1, centerPointX - 1, woodbg);
   		spawnDecoration(centerPointY - 1, centerPointX , woodbg);
   		spawnDecoration(centerPointY - 1, centerPointX + 1, woodbg);
   			
   		gameField[centerPointY + 2 , centerPointX] = 0;
   		gameField[centerPointY + 2 , centerPointX - 1] = 0;
   		gameField[centerPointY + 2 , centerPointX + 1] = 0;
   		}   		
   		}else if(type == 2){
   		// Type 2 is a four-tall ladder through the centre with two-wide wooden shelves each side,
   		// coins on the shelves, and the row under the shelves cleared.
   		if(centerPointY + 2 < mapHeight && centerPointY - 1 > 0 && centerPointX + 2 < mapWidth && centerPointX - 2 > 0){
   		gameField[centerPointY - 1, centerPointX] = 10;
   		gameField[centerPointY, centerPointX] = 10;
   		gameField[centerPointY + 1, centerPointX] = 10;
   		gameField[centerPointY + 2, centerPointX] = 10;
   			
		gameField[centerPointY,centerPointX - 2] = filling;
		gameField[centerPointY,centerPointX - 1] = filling;
		gameField[centerPointY,centerPointX + 1] = filling;
		gameField[centerPointY,centerPointX + 2] = filling;
   
		gameField[centerPointY - 1,centerPointX - 2] = 12;
		gameField[centerPointY - 1,centerPointX - 1] = 12;
		gameField[centerPointY - 1,centerPointX + 1] = 12;
		gameField[centerPointY - 1,centerPointX + 2] = 12;
			
    	spawnDecoration(centerPointY - 1, centerPointX - 2, woodbg);
   		spawnDecoration(centerPointY - 1, centerPointX - 1, woodbg);
   		spawnDecoration(centerPointY - 1, centerPointX + 1, woodbg);
   		spawnDecoration(centerPointY - 1, centerPointX + 2, woodbg);
   		
  		gameField[centerPointY + 1 , centerPointX - 2] = 0;
   		gameField[centerPointY + 1 , centerPointX - 1] = 0;
   		gameField[centerPointY + 1 , centerPointX + 1] = 0;
   		gameField[centerPointY + 1 , centerPointX + 2] = 0;
		}
		}else if(type == 3){
		// Type 3 is a wooden T: three across with one on top, with the top corners cleared.
		if(centerPointY - 1 > 0 && centerPointY < mapHeight && centerPointX + 1 < mapWidth && centerPointX - 1 > 0){
   		gameField[centerPointY , centerPointX - 1] 		= filling;
  		gameField[centerPointY , centerPointX] 			= filling;
  		gameField[centerPointY , centerPointX + 1] 		= filling;			
  		gameField[centerPointY - 1, centerPointX] 		= filling;
  		gameField[centerPointY - 1 , centerPointX - 1] 	= 0;
  		gameField[centerPointY - 1 , centerPointX + 1] 	= 0;
   		}   	
   		}else if(type == 4){
		// Type 4 is a wooden zigzag over two rows, with the cells that would close it cleared.
		if(centerPointY - 1 > 0 && centerPointY < mapHeight && centerPointX + 1 < mapWidth && centerPointX - 1 > 0){
   		gameField[centerPointY , centerPointX] 			= filling;
  		gameField[centerPointY , centerPointX + 1] 		= filling;			
  		gameField[centerPointY - 1, centerPointX] 		= filling;
  		gameField[centerPointY - 1 , centerPointX - 1] 	= filling;
  		gameField[centerPointY , centerPointX - 1] 		= 0;
  		gameField[centerPointY - 1 , centerPointX + 1] 	= 0;
   		}   
   		}else if(type == 5){
		// Type 5 is a four-wide wooden ledge from column centerPointX-1 to centerPointX+2, with
		// the row above cleared.
		if(centerPointY - 1 > 0 && centerPointY < mapHeight && centerPointX + 2 < mapWidth && centerPointX - 1 > 0){
   		gameField[centerPointY , centerPointX] 			= filling;
 		gameField[centerPointY , centerPointX - 1] 		= filling;
  		gameField[centerPointY , centerPointX + 1] 		= filling;	
  		gameField[centerPointY , centerPointX + 2] 		= filling;		
  		gameField[centerPointY - 1 , centerPointX] 		= 0;
  		gameField[centerPointY - 1 , centerPointX - 1] 	= 0;
  		gameField[centerPointY - 1 , centerPointX + 1] 	= 0;
   		gameField[centerPointY - 1 , centerPointX + 2] 	= 0;
  }
  }
  
   } 
   //completely wooden structures/decorations
   void createBigStructure(int startY, int startX,int height, int width){
   		int localAmt = 0;
   		// Loot roll 1..1000: 9 chest, 10 key, 100 random item, 230 rows of coins, and 651 crates.
   		int decoChance = Random.Range(1, 1001);
   		int decoration = 0;
   		if(decoChance < 10){
   			decoration = 1;
   		}else if(decoChance >= 10 && decoChance < 20){
   			decoration = 2;
   		}else if(decoChance >= 20 && decoChance < 120){
   			decoration = 3;
   		}else if(decoChance >= 120 && decoChance < 350){
   			decoration = 4;
   		}else {
   			decoration = 5;
   		}
   		// The zigzag fence on startY serves as the roof; the rectangle loop below leaves the top
   		// row open and keeps its wood cells.
   		zigzagNonRandom(startY, startX, width, 16);
   		for(int i = startY; i <= startY + height; i++){			
   			for(int j = startX; j <= startX + width; j++){
   				
   				// Side columns and the bottom row are walls, except the row just above the floor,
   				// where the side cells become doorways: solid 1 is cleared and a woodbg is
   				// spawned.
   				if(j == startX || j == startX + width || i == startY + height){
   					if(i > 0 && j > 0 && j < mapWidth && i < mapHeight && i != startY+(height - 1)){
   						gameField[i,j] = 16;
   					}else if(i > 0 && j > 0 && j < mapWidth && i < mapHeight && i == startY+(height - 1)){
   						if(j == startX || j == startX + width){
   						if(gameField[i,j] == 1){
   							gameField[i,j] = 0;
   						}
   						Instantiate (woodbg, new Vector3(j * 10, - i * 10, 60.02f), woodbg.rotation);
   						}
   					}
   				}else if(i > 0 && j > 0 && j < mapWidth && i < mapHeight){
   				// Interior cells are emptied unless the roof already made them wood, and get a
   				// backdrop except on the roof row.
   				if(gameField[i,j] != 16){
   						gameField[i,j] = 0;
   					}
   					if (i != startY){
   					Instantiate (woodbg, new Vector3(j * 10, -i * 10, 60.02f), woodbg.rotation);
   					}
   					// Two ladders sit a third in from each side; height 6 and width 9 at (10,20)
   					// put them in columns 23 and 26, the middle floor on row 13 and the loot on
   					// row 15.
   					if(j == startX +width/3){
   						gameField[i,j] = 10;
   					}
   					if(j == startX + width - width/3){
   					gameField[i,j] = 10;
   					}
   					// Middle floor row at startY + height/2, left open at the ladder columns;
   					// localAmt records the row above it as the upper storey for coins and crates.
   					if(i == startY + height/2){
   						if(i - 1 > 0 && i - 1 < mapHeight){
   							localAmt = i-1;
   						}else{
   							localAmt = 0;
   						}
   						if(gameField[i,j] != 10){
   								gameField[i,j] = 16;
   						}
   					}
   					// Loot goes on the bottom interior row at column startX + width/2; this block
   					// repeats for every interior column of that row.
   					if(i == startY + height - 1){
   						if(decoration == 1){
   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 4;
   							}
   						}else if(decoration == 2){
   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 13;
   							}
   						}else if(decoration == 3){
   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 18;
   							}
   						}else if(decoration == 4){
   							// Coin rows fill both storeys across the full width, walls included on
   							// the lower row; on the upper row wood cells are kept.
   							for(int amt = startX; amt <= startX + width; amt++){
   							if(amt < mapWidth && amt > 0){
   								gameField[i,amt] = 12;
   							}
   							if(amt < mapWidth && amt > 0){
   						
   							if(gameField[localAmt,amt] != 16){
   							gameField[localAmt,amt] = 12;
   							}
   							}
   						}
   					}else if(decoration == 5){

   							// A crate always sits at the centre; each extra crate has a 30 percent
   							// roll, and since the block repeats for each interior column, more
   							// than one roll can hit the same cell.
   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 19;
   							}
   							if(Random.Range(1, 101) < 31 && startX + width/2 - 1 < mapWidth){
   							gameField[i,startX + width/2 - 1] = 19;
   							}
   							if(Random.Range(1, 101) < 31 && startX + width/2 + 1 < mapWidth){
   							gameField[i,startX + width/2 + 1] = 19;
   							}
   							if(Random.Range(1, 101) < 31 && startX + width/2 + 2 < mapWidth){
   							gameField[i,startX + width/2 + 2] = 19;
   							}
			   				// The upper-storey crates are rolled only when the crate two left of
			   				// centre is placed.
			   				if(Random.Range(1, 101) < 31){
			   					if(startX + width/2 - 2 < mapWidth){
			   					gameField[i,startX + width/2 - 2] = 19;
			   					}
							   	if(Random.Range(1, 101) < 31 && startX + width/2 - 1 < mapWidth){
							   		gameField[localAmt,startX + width/2 - 1] = 19;
							   	}
							   	if(Random.Range(1, 101) < 31 && startX + width/2 + 1 < mapWidth){
							   		gameField[localAmt,startX + width/2 + 1] = 19;
							   	}
							   	if(Random.Range(1, 101) < 31 && startX + width/2 + 2 < mapWidth){
							   		gameField[localAmt,startX + width/2 + 2] = 19;
							   	}
							   	if(Random.Range(1, 101) < 31 && startX + width/2 - 2 < mapWidth){
							   		gameField[localAmt,startX + width/2 - 2] = 19;
							   	}
			   				}
   						}
   					}
   				}
   			}  			
   		}
   }
   
   //small structures
   void createStructure(int startY, int startX,int height, int width){
   		// Same loot weights as createBigStructure: chest, key, item, coins or crates.
   		int decoChance = Random.Range(1, 1001);
   		int decoration = 0;
   		if(decoChance < 10){
   			decoration = 1;
   		}else if(decoChance >= 10 && decoChance < 20){
   			decoration = 2;
   		}else if(decoChance >= 20 && decoChance < 120){
   			decoration = 3;
   		}else if(decoChance >= 120 && decoChance < 350){
   			decoration = 4;
   		}else {
   			decoration = 5;
   		}
   		for(int i = startY; i <= startY + height; i++){			
   			for(int j = startX; j <= startX + width; j++){
   				
   				// A closed wooden box on all four sides, with doorways in both side walls on the
   				// row just above the floor.
   				if(i == startY || j == startX || i == startY+height || j == startX + width){
   					if(i > 0 && j > 0 && j < mapWidth && i < mapHeight && i != startY+(height - 1)){
   						gameField[i,j] = 16;
   					}else if(i > 0 && j > 0 && j < mapWidth && i < mapHeight && i == startY+(height - 1)){
   						if(gameField[i,j] == 1){
   							gameField[i,j] = 0;
   						}
   						Instantiate (woodbg, new Vector3(j * 10, - i * 10, 60.02f), woodbg.rotation);
   					}
  					
   				}else if(i > 0 && j > 0 && j < mapWidth && i < mapHeight){
   						// The whole interior is emptied and backed with woodbg before loot goes on
   						// the bottom interior row.
   						gameField[i,j] = 0;
   					
   					Instantiate (woodbg, new Vector3(j * 10, -i * 10, 60.02f), woodbg.rotation);
   					if(i == startY+height - 1){
   						if(decoration == 1){
   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 4;
   							}
   						}else if(decoration == 2){
   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 13;
   							}
   						}else if(decoration == 3){
   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 18;
   							}
   						}else if(decoration == 4){
   							for(int amt = startX; amt <= startX + width; amt++){
   							if(amt < mapWidth){
   								gameField[i,amt] = 12;
   							}
   							}
   						}else if(decoration == 5){

   							if(startX + width/2 < mapWidth){
   								gameField[i,startX + width/2] = 19;
   							}
   							if(Random.Range(1, 101) < 31 && startX + width/2 - 1 < mapWidth){
   							gameField[i,startX + width/2 - 1] = 19;
   							}
   							if(Random.Range(1, 101) < 31 && startX + width/2 + 1 < mapWidth){
   							gameField[i,startX + width/2 + 1] = 19;
   							}
   							if(Random.Range(1, 101) < 31 && startX + width/2 + 2 < mapWidth){
   							gameField[i,startX + width/2 + 2] = 19;
   							}
			   				if(Random.Range(1, 101) < 31 && startX + width/2 - 2 < mapWidth){
							   gameField[i,startX + width/2 - 2] = 19;
			   				}
   						}
   					}
   					
   				}
   			}  			
   		}
   		// Runs once if any cell of the box lies inside the borders, then decoration is cleared:
   		// key or chest types swap to put the other on the cell above the top-left corner, and
   		// random item boxes get a key there too.
   		for(int i = startY; i < startY +height; i++){
   			for(int j=startX; j<startX +width; j++){
   				if(j < mapWidth - 1 && i < mapHeight - 1 && j > 0 && i > 0){
   					if(decoration == 1){
	   					gameField[startY-1, startX] = 13;
	   					decoration = 0;
	   				}else if(decoration == 2){
	   					gameField[startY-1, startX] = 4;
	   					decoration = 0;
	   				}else if(decoration == 3){
	   					gameField[startY-1, startX] = 13;
	   					decoration = 0;
	   				}
   				}
   			}
   		}
   	}
	
	//generates the whole map
	void generateMap(int startrow, int startcol, int width, int height, int endrow, int endcol){
		mapWidth = width;
		mapHeight = height;
		// A fresh grid is allocated for each generation, and all helpers index it [row, column].
		gameField = new int[mapHeight,mapWidth];
		for (int row = 0; row < mapHeight; row++) 
		{			
			for (int column = 0; column < mapWidth; column++) {
				gameField[row,column] = 0;	
			}
		}
		// Cavern, dungeon and lava seed a platform walk every platformFrequencyY rows and
		// platformFrequencyX columns; seeds past the grid return at once. The bottom grid row is
		// also made solid.
		if(levelTheme != "boss" && levelTheme != "bossprep"){
			for (int row = 0; row < height; row++) 
			{			
				for (int column = 0; column < width; column++) {
					if(levelTheme == "cavern" || levelTheme == "lava" || levelTheme == "dungeon"){
					createPlatform (row * platformFrequencyY, column * platformFrequencyX);	
					}
					if(row == height - 1){
						gameField[row, column] = 1;
					}
				}
			}
		}
		// Boss arena: the boss sits at row 6, column 10, and makeBossTiles adds the ceiling
		// spikes, ledges and the player start.
		if(levelTheme == "boss"){
			gameField[6,10] = 666;
			makeBossTiles();
		}
		
		
		if(levelTheme != "boss" && levelTheme != "bossprep"){
			makeSpecial();

			// Tunnel chain: first along row 3 from the player to column 7..19, then through random
			// rows 5..14, 15..25 and 26..41, then near the bottom, and finally to the exit cell,
			// so a carved path joins start and exit.
			zigzagFill (startrow, startcol, startrow, Random.Range(7,20), 0);
			zigzagFill (randomSpotY, randomSpotX, Random.Range(5, 15), Random.Range(1, mapWidth), 0);
			zigzagFill (randomSpotY, randomSpotX,  Random.Range(15, 26), Random.Range(1, mapWidth), 0);
			zigzagFill (randomSpotY, randomSpotX, Random.Range(26, 42), Random.Range(1, mapWidth), 0);
			
			// Random.Range(25, mapWidth - 9) gives columns 25..40 on a 50 wide map.
			zigzagFill (randomSpotY, randomSpotX, mapHeight - 3, Random.Range(25, mapWidth - 9), 0);
			zigzagFill (randomSpotY, randomSpotX, endrow - 2, endcol, 0);
			// Decorations run after the tunnels so props sit only on final floors; the exit and
			// player cells written below can still replace a cell under a prop.
			decorations();
		}
		
		
		if(levelTheme != "boss"){
			// The bossprep room puts the player here too; the boss arena sets its own start in
			// makeBossTiles.
			gameField[startrow,startcol] = -1;
		}

		if(levelTheme != "boss" && levelTheme != "bossprep"){
			// Exit on the row above endrow-1, standing on three unbreakable cells with the cells
			// beside it cleared; on 50 by 50 this is the exit at (47,47) over row 48, columns 46
			// to 48.
			gameField[endrow - 2, endcol] = 9;
			gameField[endrow - 1, endcol] = 14;
			gameField[endrow - 1, endcol + 1] = 14;
			gameField[endrow - 1, endcol - 1] = 14;
			gameField[endrow - 2, endcol - 1] = 0;
			gameField[endrow - 2, endcol + 1] = 0;
		}
		if(levelTheme == "bossprep"){
			// bossprep has no floor cells; the item spawner and exit sit on the last grid row,
			// with the unbreakable border from makeTiles beneath them.
			gameField[endrow, endcol - 1] = 33;
			gameField[endrow, endcol + 1] = 9;
		}
		if(levelTheme != "boss" && levelTheme != "bossprep"){
			// Solid ground under the player start, set after tunnelling so no tunnel removes it.
			gameField[startrow+1,startcol] = 1;
			}
		// Must run last: it turns the final grid into instantiated objects.
		makeTiles ();		
	}
	
	void makeBossTiles(){
	// Fills row 0 with ceiling spikes, then places two roughly mirrored stairs of unbreakable
	// ledges rising towards the centre from each side.
	for(int i = 0; i < mapWidth; i++){
		gameField[0,i] = 15;
	}
	//right
	gameField[mapHeight-2,mapWidth-4] = 14;
	gameField[mapHeight-3,mapWidth-5] = 14;
	gameField[mapHeight-3,mapWidth-6] = 14;
	gameField[mapHeight-3,mapWidth-7] = 14;
	gameField[mapHeight-2,mapWidth-8] = 14;
	
	gameField[mapHeight-5,mapWidth-9] = 14;
	gameField[mapHeight-5,mapWidth-10] = 14;
	
	gameField[mapHeight-7,mapWidth-12] = 14;
	gameField[mapHeight-7,mapWidth-13] = 14;
	
	gameField[mapHeight-8,mapWidth-14] = 14;
	gameField[mapHeight-8,mapWidth-15] = 14;
	
	//left
	gameField[mapHeight-2,3] = 14;
	gameField[mapHeight-3,4] = 14;
	gameField[mapHeight-3,5] = 14;
	
	// Player start on the bottom grid row; makeTiles' border row below acts as the arena floor.
	gameField[mapHeight-1,6] = -1;
	gameField[mapHeight-3,6] = 14;
	
	gameField[mapHeight-2,7] = 14;
	
	gameField[mapHeight-5,8] = 14;
	gameField[mapHeight-5,9] = 14;
	
	gameField[mapHeight-7,11] = 14;
	gameField[mapHeight-7,12] = 14;
	
	gameField[mapHeight-8,13] = 14;
	gameField[mapHeight-8,14] = 14;
	}
	
	//Builds the map from tiles
	void makeTiles () {
		// Loops one cell beyond each edge so a ring of unbreakable tiles encloses the grid; grid
		// cells use their id's prefab, and null ids are skipped.
		for (int row = - 1; row <= mapHeight; row++) {
			for (int column = -1; column <= mapWidth; column++) {
				if(row == -1 || column == -1 || row == mapHeight || column == mapWidth){
					Instantiate (getTileFromId(14), new Vector3 (column * 10, -row * 10, 60), getTileFromId(14).rotation);
				}else{
					Transform tile = getTileFromId (gameField[row,column]);
					if (tile != null) {
						// Creatures, the player and the boss go at depth 59.99 and the exit at
						// 60.01, so they layer in front of and behind tiles at 60.
						if(tile == bat || tile == spider || tile == enemy || tile == character || tile == bossBeholder){
							layer = 59.99f;
						}else if(tile == exit){
							layer = 60.01f;
						}else{
							layer = 60;
						}
						Instantiate (tile, new Vector3 (column * 10, -row * 10, layer), tile.rotation);
					}
				}
			}
		}
	}
	/// <summary>
	/// Grid position of the last trap placed by makeSpecial; being static, it persists across level
	/// loads.
	/// </summary>
	public static int lastTrapX;
	public static int lastTrapY;
	void Update () {
	}
}
