/*
 * Checks the character's sword strike, bombs and pickaxe against enemies, crates, vases and tiles
 * placed at offsets from it. Each test builds a Play, which resets the game's statics and seeds
 * Random with 1, enters level 1, presses keys for counted frames, and then asserts on the scene
 * and on charstats. Every test ends by requiring Engine.errors to be empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The sword, bombs and the pickaxe, crates and vases.
public class CombatTests
{
	static int Count(string name)
	{
		return Object.FindSceneObjectsOfType(typeof(GameObject)).Count(o => o.name == name);
	}

	[Fact]
	public void StrikeFliesToTheSideFacedAndHurtsAndKnocksBackAnEnemy()
	{
		// Ready plays frames, at most 100, until charstats.attackCooldown is zero, so the X press
		// below starts a strike at once on the spider 9 units to the right.
		var play = new Play().Level(1).Ready();
		enemy spider = Play.Place("spider", 9, 0).GetComponent<enemy>();
		play.Keys("X").Keys("1");
		Assert.True(spider.hp < 25);
		Assert.True(spider.rigidbody.velocity.x > 0);
		Assert.True(Count("damageNumber(Clone)") > 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StrikeToTheLeftKnocksTheEnemyLeftAndCritsTriple()
	{
		// critChance 100 makes every strike critical, and one LeftArrow frame is expected to turn
		// the character toward the spider 9 units to its left.
		var play = new Play().Level(1).Equip(s => { s.critChance = 100; return s; }).Keys("LeftArrow").Ready();
		enemy spider = Play.Place("spider", -9, 0).GetComponent<enemy>();
		spider.hp = 1000;
		play.Keys("1").Keys("X").Keys("1");
		// A critical strike is expected to triple a normal roll, so the loss lies between three
		// times minDamage and three times maxDamage: with 5 and 10 it would be 15 to 30.
		Assert.InRange(1000 - spider.hp, 3 * charstats.minDamage, 3 * charstats.maxDamage);
		Assert.True(spider.rigidbody.velocity.x < 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LegendaryItemsGiveTripleStrikeAndFireMagic()
	{
		var play = new Play().Level(1).Equip(s => { s.tripleStrike = true; s.firemagic = true; return s; }).Ready();
		play.Keys("X");
		Assert.Equal(new[] { "R", "r1", "r2" }, Object.FindSceneObjectsOfType(typeof(strikecoll)).Select(o => o.name).OrderBy(n => n));
		Assert.Equal(3, Object.FindSceneObjectsOfType(typeof(friendlyProjectile)).Length);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BombExplodesBreakingCratesTilesAndHurtingEnemiesAndThePlayer()
	{
		var play = new Play().Level(1).Ready();
		// The crate 12 units left and the spider 12 above lie within the blast, while the crate 40
		// units right must be out of its reach.
		GameObject crate = Play.Place("crate", -12, 0);
		enemy spider = Play.Place("spider", 0, 12).GetComponent<enemy>();
		GameObject far = Play.Place("crate", 40, 0);
		int tiles = GameObject.FindGameObjectsWithTag("Floor").Length;
		play.Keys("C").Keys("1");
		// One C uses one bomb, so the expected 2 takes the stock at the start to be three.
		Assert.Equal(2, charstats.amountBombs);
		Assert.Equal(1, Count("bomb(Clone)"));
		// Sixty frames let the bomb go off under the character, which is expected to lose 25 of
		// its 100 hp.
		play.Keys("60");
		Assert.Equal(75, charstats.hp);
		Assert.False(crate);
		Assert.False(spider);
		Assert.True(far);
		Assert.True(GameObject.FindGameObjectsWithTag("Floor").Length < tiles);
		Assert.NotNull(GameObject.Find("Main Camera"));
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(50, false)]
	public void BombRadiusIsASquaredDistanceThatItemsWiden(float property, bool survives)
	{
		var play = new Play().Level(1).Equip(s => { s.bombRadius = property; return s; }).Ready();
		GameObject crate = Play.Place("crate", 35, 0);
		play.Keys("C").Keys("60");
		Assert.Equal(survives, (bool)crate);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CurseOfTheBombChains()
	{
		var play = new Play().Level(1).Equip(s => { s.bombCurse = true; return s; }).Ready();
		int cursed = 0;
		// Up to five bombs are dropped, stopping after the first that still leaves a bomb object
		// 60 frames on; the 130 frames and Ready let that round end before the next try.
		for (int i = 0; i < 5 && cursed == 0; i++)
		{
			play.Keys("C").Keys("60");
			cursed = Object.FindSceneObjectsOfType(typeof(bomb)).Length;
			play.Keys("130").Ready();
		}
		Assert.True(cursed > 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WithoutBombsThePickaxeMinesATileForTenHp()
	{
		var play = new Play().Level(1);
		charstats.amountBombs = 0;
		GameObject rock = Play.Place("rockTile", 12, 0);
		// Bombs were emptied after Level, so C is expected to mine the rock 12 units right with
		// the pickaxe, at a cost of 10 hp.
		play.Keys("RightArrow").Ready().Keys("C").Keys("10");
		Assert.Equal(90, charstats.hp);
		Assert.False(rock);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StrikeBreaksCratesAndVasesIntoTheirDrops()
	{
		var play = new Play().Level(1).Ready();
		GameObject crate = Play.Place("crate", 8, 0);
		GameObject vase = Play.Place("vase", 14, 0);
		play.Keys("X").Keys("10");
		Assert.False(crate);
		Assert.False(vase);
		Assert.True(Count("splinter(Clone)") >= 6);
		Assert.True(Count("shard(Clone)") >= 6);
		Assert.Empty(Engine.errors);
	}
}
