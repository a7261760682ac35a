/*
 * Checks items on the ground, their rarity and properties, how equipping adds to charstats, and
 * chests opened with a key. Items and keys are placed at the character's feet, and a frame is
 * played so the game can show or take them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Items and chests.
public class ItemTests
{
	[Fact]
	public void ItemIsShownBesideTheEquippedOneAndEquippedOrDestroyed()
	{
		var play = new Play().Level(1);
		collect first = Play.Place("randomItem", 0, 0).GetComponent<collect>();
		play.Keys("1");
		Assert.Contains("On Ground:", play.Texts);
		Assert.Contains(first.itemName, play.Texts);
		Assert.Contains(first.basetext, play.Texts);
		// itemtype indexes Sword, Helmet, Armor and Ring, 0 to 3, and the label names the empty
		// slot.
		Assert.Contains("No " + new[] { "Sword", "Helmet", "Armor", "Ring" }[first.itemtype] + " equipped", play.Texts);
		first.itemtype = 1;
		first.health = 30;
		// As a helmet with 30 health and no heal, equipping keeps hp at 100 and raises the maximum
		// to 130.
		first.s.healOnEquip = 0;
		play.Keys("A").Keys("1");
		Assert.False(first);
		Assert.Equal(first.itemName, inventory.equipped[1].itemName);
		Assert.Contains("100(130)", play.Texts);

		collect second = Play.Place("randomItem", 0, 0).GetComponent<collect>();
		play.Keys("1");
		second.itemtype = 1;
		play.Keys("1");
		Assert.Contains("Equipped:", play.Texts);
		Assert.Contains(first.itemName, play.Texts);
		// S is expected to destroy the second item and leave the first equipped.
		play.Keys("S").Keys("1");
		Assert.False(second);
		Assert.Equal(first.itemName, inventory.equipped[1].itemName);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ItemsHaveTwoPropertiesWhenCommonAndALegendaryOneWhenLegendary()
	{
		var play = new Play().Level(1);
		// Play seeds Random with 1, so the 60 items are the same each run and must include common
		// (rare 1) and legendary (rare 3) ones.
		var items = Enumerable.Range(0, 60).Select(i => Play.Place("randomItem", 0, 0).GetComponent<collect>()).ToList();
		play.Keys("1");
		Assert.Contains(items, i => i.rare == 1);
		Assert.Contains(items, i => i.rare == 3);
		foreach (collect item in items)
		{
			// Common items fill two of the first three property lines and others all three; only
			// legendary ones fill the fourth and carry ",THE " in the name.
			Assert.Equal(item.rare == 1 ? 2 : 3, item.propertytext.Take(3).Count(p => p != string.Empty));
			Assert.Equal(item.rare == 3, item.propertytext[3] != string.Empty);
			Assert.Equal(item.rare == 3, item.itemName.Contains(",THE "));
		}
	}

	[Fact]
	public void EquippedItemsAddTheirPropertiesToTheStats()
	{
		var play = new Play().Level(1);
		charstats.hp = 10;
		// A new stats replaces the random item's, so only these properties count; hp 10 plus
		// healOnEquip 40 gives 50.
		play.Equip(s => { s = new stats(); s.attackSpeed = 50; s.attackRange = 20; s.knockback = 100; s.healOnEquip = 40; s.jumpBonus = true; s.coinHealing = true; return s; });
		Assert.Equal(70 * 1.5f, charstats.attackSpeed, 3);
		Assert.Equal(1.2f, charstats.attackRange, 3);
		Assert.Equal(34, charstats.knockback, 3);
		Assert.Equal(50, charstats.hp);
		Assert.Equal(1, charstats.jumpBonus);
		Assert.Equal(1, charstats.coinHealing);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ChestOpensWithAKeyForARareItemAndCoins()
	{
		var play = new Play().Level(1);
		chest box = Play.Place("chest", 6, 0).GetComponent<chest>();
		play.Keys("1").Keys("A").Keys("1");
		Assert.Contains("I don't have a key", play.Texts);
		Assert.False(box.isOpen);
		Play.Place("key", 0, 0);
		play.Keys("2").Keys("A").Keys("1");
		Assert.True(box.isOpen);
		Assert.Equal(0, charstats.amountKeys);
		// The chest's item is told apart from other collects by its z of 59.99.
		collect item = Object.FindSceneObjectsOfType(typeof(collect)).Cast<collect>().Single(c => c.transform.position.z == 59.99f);
		Assert.True(item.rare >= 2);
		Assert.Contains(Object.FindSceneObjectsOfType(typeof(coin)).Count(c => c.name == "coin"), new[] { 10, 50 });
		Assert.Empty(Engine.errors);
	}
}
