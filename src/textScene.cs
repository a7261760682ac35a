/*
 * Shows one story page between levels, chosen by universal.currentDungeonDepth. The page fades in
 * on Start; pressing Z starts a fade out. Once fade.doneFading is set, Update either reloads the
 * main game or, after the final page, grants rewards, resets the run and loads the main menu.
 * Awake sets universal.isTextScene before any Start runs, so other scripts see the flag on their
 * first frame.
 */
using UnityEngine;

public class textScene : MonoBehaviour {

	/// <summary>
	/// Stays null for depths outside 0..17, in which case the label shows no text.
	/// </summary>
	private string tekst;
	public GUIStyle textmenustyle;

	/// <summary>
	/// Stops repeated Z presses from restarting the fade-out while it is already running.
	/// </summary>
	bool alreadyFading = false;

	void OnGUI()
	{
		// The label leaves a 50-pixel margin left and right (width − 100) and 50 pixels at the
		// bottom.
		GUI.Label(new Rect(50,0,Screen.width - 100,Screen.height - 50), tekst, textmenustyle);
	}

	// Use this for initialization
	void Awake () {
		universal.isTextScene = true;
	}

	// Use this for initialization
	void Start () {

		// Fades toward fully transparent black, revealing the page. The fade-out in Update targets
		// alpha 1 instead.
		GetComponent<fade>().StartFade(new Color(0,0,0,0),3, false);

		// Each depth from 0 to 17 has its own page. A depth with no case leaves tekst unset.
		switch(universal.currentDungeonDepth)
		{
		case 0:
			// The <color> tags are Unity rich-text markup inside the string.
			tekst = "A decade ago, these caves were crammed. Miners, treasure hunters and archaeologists alike would roam the tunnels for days at once. Gold and " +
				"artefacts were uncovered almost daily. \n\nBut something happened. Something scared them, and the place was left alone for years. That's why they call" +
				" them the Dead Caves. \n\nNow, only wild animals and goblin scum inhabit the cave. All the treasures, the gold, the relics. They were left alone." +
				"\n\nI have volunteered to find out what exactly happened down there. Why don't the miners dare come back? However, I would be lying if I said it wasn't" +
				" the treasure that made me come here in the first place.\n\n<color=yellow>Press Z to continue</color>";
			// Only pages 0, 5, 10, 15, 16 and 17 show the "Press Z" prompt, but Update accepts Z
			// on every page.
			break;
		case 1:
			tekst = "Upon returning to the surface, the miners would not talk for days. Finally, it was found out that they had discovered some kind of a temple." +
				"\n\nThe temple was ominous, and eerie. Some of the miners suffered from suicidal thoughts, fear and depression. The walls were covered with carvings of " +
				"an intimidating creature. A big, menacing creature with many eyes and tentacles. Further investigation revealed that the temple wasn't abandoned at all. " +
				"It was a home to a cult. The cultists were hostile against the miners, and attacked. Some of the miners managed to return to the village above the ground, " +
				"but some did not...";
			break;
		case 2:
			tekst = "The description the miners gave of the creature reminds me of a certain creature of legends, the Zrgloob. The cultists worshiped the Zrgloob, and the " +
				"temple was most likely built for their religious needs. Blood was splattered on the tiles on the wall and on the floor. The unlucky miners' fates were " +
				"probably not painless at all. \n\nI have now traveled some way down the cavern, and I do not see any sign of this temple yet. I must keep going. ";
			break;
		case 3:
			tekst = "I pass by a big cubical stone altar. There is some old, dried blood on it. Above the altar on the wall there is a picture of the creature sculpted into the " +
				"rock wall of the cavern. It has three eye sockets, each of them is filled with the largest rubies I have ever seen. \n\nI removed the jewels from the wall, and " +
				"heard a loud growl that sent a big chill down my spine. I am not scared, but it could be wise to leave. Nevertheless, I decide to press on. I can't be too far " +
				"from the temple now.";
			break;
		case 4:
			tekst = "Legend has it the Zrgloob guards the treasure it has collected from unfortunate adventurers. It must be quite large by now... \n\nI can faintly hear chanting " +
				"below me. The goblins and spiders seem restless. I am almost there. There are some torches on the wall. Someone has been here recently...";
			break;
		case 5:
			tekst = "I have arrived at an ominous looking temple. I can hear chanting coming from the floors below me. I don't know what is being done here, but I don't like it " +
				"\n\nI can see some corpses of people laying here. Perhaps this is where those miners turned back. It seems not all were lucky enough to get back to the surface, " +
				"though. It's my duty to avenge them.\n\n<color=yellow>Press Z to continue</color>";
			// This page, like 0, 10 and 15, closes with the yellow continue prompt.
			break;
		case 6:
			tekst = "Grass and plants are growing from the cracks in the walls and from the ground. The temple is in poor condition, even though it's still in use. " +
				"\n\nI am surprised by this cult. These people seem corrupted. They don't accept anyone else here. Their eyes are pure white. They seem cursed.";
			break;
		case 7:
			tekst = "I witnessed one of the cultists spilling their own blood on to an altar. These people are serious about their beliefs. \n\n" +
				"I'm starting to feel sick. I think it's more from the actions of these people than this place, though.";
			break;
		case 8:
			tekst = "I arrived at a group of large altars, and my fears came true. There is a pile of skulls and bones next to them. I also spotted mining equipment and clothes. " +
				"The miners became human sacrifices. There is text written on the wall in blood. I do not understand the language.";
			break;
		case 9:
			tekst = "The temperature is starting to rise. I must be pretty deep by now. I should turn back, but there's gold everywhere I go. " +
				"In addition, I am hearing ominous sounds coming from the floors below. I don't believe in legends, but what if the part about the " +
				"large treasure is true? These cultists definitely seem to believe.";
			break;
		case 10:
			tekst = "I have cleared my way through the temple. I'm glad that it's over. Those cultists seemed to be performing some kind of rituals. " +
				"\n\nThe temperature here is very hot. I am pretty deep now. There's lava bursting through rocks here. These caves look large. I should turn back but this place looks interesting. " +
				"The caves seem to go deep, and there are weird carvings on the walls here. This place must be pretty important to the cultists. " +
				"I can also see some light coming from below. There could be treasure down there...\n\n<color=yellow>Press Z to continue</color>";
			break;
		case 11:
			tekst = "Burnt skeletons hang from ropes above some pools of lava. This place is even creepier than the temple. " +
				"I am walking across a corridor where the walls are decorated with human and goblin skulls. If I perish here, I will surely be there as well...";
			break;
		case 12:
			tekst = "The caves expand in all directions. I might get lost here. I see some cultists marching while carrying torches. I discreetly followed them, " +
				"and found nothing but more of the endless tunnels.";
			break;
		case 13:
			tekst = "The deeper I go the more cultists there seems to be. I am looking at some sort of a ritual. The cultists are in a circle formation around " +
				"one other cultists. They are holding daggers. I decide to look away. I am already nauseated.";
			break;
		case 14:
			tekst = "I am at the edge of a large ravine. Something is glowing down there. There are not many cultists around here. I decide to climb down and " +
				"check out what is in there. Then I will return to the surface. It was foolish to even come this far.  " +
				"\n\nMy journey is nearing its end.";
			break;
		case 15:
			tekst = "I have arrived at the lowest level of this cave. There is an intimidating doorway in front of me. The stone entrance is surrounded by a large sculpture " +
				"of a mythical looking creature. The light I saw above seems to come from a mysterious weapon laying inside the small room the doorway leads to. " +
				"\n\nSuddenly I am pushed inside by someone behind me. I hadn't seen anyone down here. I look back and catch a glimpse of his milky white eyes. Immediately, the giant " +
				"stone door slides down from the ceiling and blocks my exit. I try to find a way out. The door will not budge, and there does not seem to be any way to open it. " +
				"The only way is forward. I am hesitant as I can hear slithering. I feel like a human sacrifice... " +
				"\n\nI can't believe my eyes.\n\n<color=yellow>Press Z to continue</color>";
			// Page 15 leads directly into page 16, which also waits for Z.
			break;
		case 16:
			tekst = "It's their god. The sculpures and carving I saw earlier look like it. They sacrificed me to appease the monstrosity.\n\n<color=yellow>Press Z to continue</color>";
			break;
		case 17:
			tekst = "One final slash and the beast fell to the floor. The battle was exhausting and almost hopeless, but I managed to slay the thing. " +
				"\n\nIn the corner of the room I see some gold it was guarding. This is why I came here, isn't it? Now I can return to the surface. " +
				"\n\n\n\n<color=yellow>+50 Coins\n+1 Hero Token\n\nPress Z to continue</color>";
			// The rewards named on page 17 are the ones Update grants at depth 17, so the text and
			// the granted values must be changed together.
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {

		//Press button to return back to loading scene
		if(Input.GetKeyDown(KeyCode.Z) && !alreadyFading)
		{
			// The third argument here is true, unlike the fade-in in Start.
			GetComponent<fade>().StartFade(new Color(0,0,0,1),3, true);
			alreadyFading = true;
		}


		// fade.doneFading is static and polled every frame, so the scene changes only after the
		// fade-out finishes.
		if(fade.doneFading)
		{
			// Depths below 17 return to "maingame" without changing the depth here. A depth above
			// 17 matches neither branch, so nothing loads.
			if(universal.currentDungeonDepth < 17)
				Application.LoadLevel("maingame");
			else if(universal.currentDungeonDepth == 17)
			{
				// Completing the boss page sets bossKilled, adds the 50 coins and 1 hero token
				// shown in the text, and sends the depth back to 0 for a new run.
				charstats.bossKilled = 1;
				mainmenu.totalCoins += 50;
				mainmenu.heroTokens += 1;
				universal.currentDungeonDepth = 0; 
				// The run's state is torn down in this order before the menu loads: duplicate is
				// cleared, the object named "uniScripts0" is destroyed, then
				// charstats.performReset runs.
				keepOnLoad.duplicate = 0;
				Destroy(GameObject.Find("uniScripts0"));
				charstats.performReset();
				Application.LoadLevel ("mainmenu");
			}
		}

	}
}
