/*
 * Checks store purchases made through simulated keys. A bought upgrade lowers the saved gold, is
 * stored in PlayerPrefs and shows in the next run, while a purchase lacking coins or a hero token
 * changes nothing.
 */
using UnityEngine;
using Xunit;

// The store.
public class StoreTests
{
	[Fact]
	public void UpgradeIsBoughtSavedAndInTheNextRun()
	{
		var play = new Play();
		PlayerPrefs.SetInt("gold", 500);
		play.Keys("X").Until("store").Keys("1");
		Assert.Contains("You have 500 Coins", play.Texts);
		// The second entry is the health upgrade; 500 gold less its cost leaves 400, and level 1
		// raises health from 100 to 110.
		play.Keys("DownArrow").Keys("Z").Keys("1");
		Assert.Contains("Health level 1 - 200 Coins", play.Texts);
		Assert.Equal(1, PlayerPrefs.GetInt("HealthUPG"));
		Assert.Equal(400, PlayerPrefs.GetInt("gold"));
		play.Keys("X").Until("mainmenu").Keys("1");
		Assert.Contains("You have 400 Coins", play.Texts);
		play.Level(1);
		Assert.Contains("110(110)", play.Texts);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PurchaseWithoutTheCoinsOrATokenIsRefused()
	{
		var play = new Play();
		PlayerPrefs.SetInt("gold", 50);
		play.Keys("X").Until("store").Keys("Z").Keys("1");
		Assert.Contains("Not enough coins", play.Texts);
		Assert.Equal(0, store.upgradeLevels[0]);
		// The fourth entry is the difficulty, which needs a hero token rather than coins.
		play.Keys("DownArrow").Keys("DownArrow").Keys("DownArrow").Keys("Z").Keys("1");
		Assert.Contains("You need a hero token", play.Texts);
		Assert.Equal(0, charstats.difficulty);
		Assert.Equal(50, PlayerPrefs.GetInt("gold"));

		PlayerPrefs.SetInt("tokens", 1);
		// With one token saved, the same purchase raises difficulty to 1 and uses the token up.
		play.Keys("X").Until("mainmenu").Keys("X").Until("store").Keys("DownArrow").Keys("DownArrow").Keys("DownArrow").Keys("Z").Keys("1");
		Assert.Equal(1, charstats.difficulty);
		Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(0, PlayerPrefs.GetInt("tokens"));
		Assert.Empty(Engine.errors);
	}
}
