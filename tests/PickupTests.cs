/*
 * Checks that pickups at the character's feet are taken on touch and that a drunk potion's effect
 * becomes known for later potions of the same name.
 */
using UnityEngine;
using Xunit;

// Pickups and potions.
public class PickupTests
{
	[Fact]
	public void CoinKeyHeartAndBombsAreTakenOnTouch()
	{
		var play = new Play().Level(1);
		charstats.hp = 50;
		var placed = new System.Collections.Generic.List<GameObject>();
		foreach (string pickup in new[] { "coin", "key", "healthcollect", "bombcollect" })
			placed.Add(Play.Place(pickup, 0, 0));
		play.Keys("30");
		Assert.Contains("GOLD: 1", play.Texts);
		Assert.Equal(1, charstats.amountKeys);
		// The heart must heal to 66 or to the full 100, and the bombs end at 4 or 6.
		Assert.Contains(charstats.hp == 66 ? "66(100)" : "100(100)", play.Texts);
		Assert.Contains(charstats.amountBombs, new[] { 4, 6 });
		// Each taken pickup is destroyed, so none may still convert to true.
		Assert.DoesNotContain(placed, pickup => pickup);
		Assert.Empty(Engine.errors);
	}

	static potioncollect Potion(Play play)
	{
		potioncollect potion = Play.Place("randomPotion", 0, 0).GetComponent<potioncollect>();
		play.Keys("1");
		return potion;
	}

	[Fact]
	public void PotionIsDrunkForItsEffectWhichIsThenKnown()
	{
		var play = new Play().Level(1);
		potioncollect first = Potion(play);
		Assert.Contains(first.name, play.Texts);
		Assert.Contains("Effect not yet discovered", play.Texts);
		string before = charstats.hp + " " + charstats.maxhp + " " + charstats.minDamage + " " + charstats.attackSpeed;
		play.Keys("A").Keys("1");
		Assert.NotEqual(before, charstats.hp + " " + charstats.maxhp + " " + charstats.minDamage + " " + charstats.attackSpeed);
		potion drunk = new potion(first.name, first.effect, first.color);
		Assert.Contains(drunk.effectDescriptionDrink, play.Texts);
		Assert.True(universal.drunk[first.effect]);

		potioncollect next = Potion(play);
		// Potions of other names are discarded with S, each still reading as undiscovered, until
		// one shares the first's name; the seed of 1 fixes how many come first.
		while (next.name != first.name)
		{
			Assert.Contains("Effect not yet discovered", play.Keys("1").Texts);
			play.Keys("S").Keys("1");
			Assert.False(next);
			next = Potion(play);
		}
		Assert.Contains(drunk.effectColor + drunk.effectDescriptionLabel, play.Texts);
		Assert.Empty(Engine.errors);
	}
}
