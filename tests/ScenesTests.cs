/*
 * Drives the game through its scenes with simulated key presses, checking the shown texts, the
 * saved PlayerPrefs and static game state after each step. Each test starts from a new Play, sets
 * saved values or static fields first, and follows scene changes with Until. Every test ends by
 * requiring that Engine.errors stayed empty.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The scenes, the level, the HUD, the exit and death.
public class ScenesTests
{
	[Fact]
	public void MainMenuShowsSavedCoinsAndCreditsAndLeadsToStoryAndStore()
	{
		var play = new Play();
		// Saved values are set before the menu runs so the loaded upgrade and difficulty levels
		// can be checked against them.
		PlayerPrefs.SetInt("gold", 250);
		PlayerPrefs.SetInt("HealthUPG", 2);
		PlayerPrefs.SetInt("Difficulty", 1);
		play.Keys("1");
		Assert.Contains("Press Z to Start", play.Texts);
		Assert.Contains("You have 250 Coins", play.Texts);
		Assert.Equal(2, store.upgradeLevels[1]);
		Assert.Equal(1, charstats.difficulty);
		// After two presses of C there is no MUSIC text, and a third press brings it back.
		Assert.DoesNotContain("MUSIC", play.Keys("C").Keys("C").Texts);
		Assert.Contains("MUSIC", play.Keys("C").Texts);
		// The menu fades in from 0.9 black over 3 seconds: after 2 of them, a third of it is left.
		play.Keys("96");
		object overlay = typeof(fade).GetField("m_CurrentScreenOverlayColor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameObject.Find("scripts").GetComponent<fade>());
		// Alpha 0.9 times one third gives 0.3, compared to two decimal places.
		Assert.Equal(0.3f, ((Color)overlay).a, 2);
		play.Keys("Z").Until("testi");
		new Play().Keys("X").Until("store");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StoryTextLeadsIntoTheLevelAndAfterTheBossPaysAndEndsTheRun()
	{
		var play = new Play().Keys("Z").Until("testi").Keys("1");
		Assert.Contains("A decade ago", play.Texts);
		play.Keys("Z").Until("maingame");

		play = new Play();
		PlayerPrefs.SetInt("tokens", 1);
		// Depth 17 counts as the boss beaten, so the story scene pays a hero token: 1 saved token
		// becomes 2, and the menu then shows 50 coins.
		universal.currentDungeonDepth = 17;
		play.Keys("Z").Until("testi").Keys("1");
		Assert.Contains("+1 Hero Token", play.Texts);
		play.Keys("Z").Until("mainmenu").Keys("1");
		Assert.Contains("You have 50 Coins", play.Texts);
		Assert.Equal(2, PlayerPrefs.GetInt("tokens"));
		Assert.Equal(1, Kongregate.statistics["Boss defeated"]);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(1, "cavern", "cavern")]
	[InlineData(6, "dungeon", "dungeon")]
	[InlineData(11, "lava", "lava")]
	[InlineData(16, "bossprep", null)]
	[InlineData(17, "boss", "boss")]
	public void LevelIsBuiltForTheThemeOfItsDepth(int depth, string theme, string music)
	{
		var play = new Play().Level(depth);
		Assert.Equal(theme, generate.levelTheme);
		Assert.NotNull(Play.Character);
		// Depths below 16 are checked for Floor tiles, while the boss preparation and boss levels
		// are checked for unbreakable ones.
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag(depth < 16 ? "Floor" : "unbreakable"));
		// Only the boss level at depth 17 has no exit, and it holds the beholder instead.
		Assert.Equal(depth != 17, GameObject.Find("exit(Clone)") != null);
		Assert.Equal(depth == 17, GameObject.Find("beholder(Clone)") != null);
		if (depth < 16)
		{
			Assert.NotEmpty(GameObject.FindGameObjectsWithTag("enemy"));
			Assert.NotNull(GameObject.FindWithTag("Crate"));
		}
		AudioClip played = GameObject.Find("uniScripts0").audio.clip;
		Assert.Equal(music, played == null ? null : played.name);
		Assert.Contains("DEPTH: " + depth + "/17", play.Texts);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HudShowsTheRunAndTogglesHelpMuteAndFullScreen()
	{
		var play = new Play().Level(1);
		Assert.Contains("100(100)", play.Texts);
		Assert.Contains("GOLD: 0", play.Texts);
		Assert.Contains("DEPTH: 1/17", play.Texts);
		Assert.Contains("Press Y to open/close the help.", play.Texts);
		Assert.Contains("Z - Jump", play.Keys("Y").Texts);
		// M and F each flip their setting, so a second press of each restores full volume and
		// windowed mode.
		play.Keys("M").Keys("F");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Screen.fullScreen);
		play.Keys("M").Keys("F").Keys("Y");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Screen.fullScreen);
		Assert.DoesNotContain("Z - Jump", play.Texts);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(1, "maingame")]
	[InlineData(5, "testi")]
	public void ExitLeadsToTheNextDepth(int depth, string next)
	{
		var play = new Play().Level(depth);
		Play.Place("exit", 5, 0);
		// Depth 5 leads through the story scene rather than straight into the next level.
		play.Keys("2").Keys("A").Until(next);
		Assert.Equal(depth + 1, charstats.dungeonLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DeathBanksTheCoinsAndOffersANewRunOrTheMenu()
	{
		var play = new Play().Level(1);
		// The seven carried coins are traced into the saved gold and the run statistic after
		// death.
		charstats.amountCoins = 7;
		charstats.amountBombs = 0;
		charstats.hp = 10;
		play.Keys("RightArrow").Keys("40").Keys("C").Until("death").Keys("1");
		Assert.Contains("You have died", play.Texts);
		Assert.Contains("TIP:", play.Texts);
		Assert.Equal(7, Kongregate.statistics["Coins in one run"]);
		Assert.Equal(7, PlayerPrefs.GetInt("gold"));
		play.Keys("X").Until("mainmenu").Keys("1");
		Assert.Contains("You have 7 Coins", play.Texts);

		play.Level(2);
		charstats.amountBombs = 0;
		charstats.hp = 10;
		// Z on the death screen starts a new run at depth 1 with health back at 100.
		play.Keys("RightArrow").Keys("40").Keys("C").Until("death").Keys("Z").Until("maingame").Keys("1");
		Assert.Contains("DEPTH: 1/17", play.Texts);
		Assert.Contains("100(100)", play.Texts);
		Assert.Empty(Engine.errors);
	}
}
