/*
 * Checks enemy contact damage, turning, shooting traps and wizards, landing on enemies, and the
 * boss of depth 17. Tests place prefabs near the character and play frames one at a time until a
 * condition holds or a limit runs out, so the limits only bound a failing run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Enemies, traps and the boss.
public class EnemyTests
{
	static int Count(string name)
	{
		return Object.FindSceneObjectsOfType(typeof(GameObject)).Count(o => o.name == name);
	}

	[Fact]
	public void EnemyHurtsThePlayerWhoIsKnockedBackAndBrieflyInvincible()
	{
		var play = new Play().Level(1).Keys("RightArrow").Keys("10");
		goblin goblin = Play.Place("enemy", -12, 0).GetComponent<goblin>();
		// Frames run until the goblin 12 units left reaches the character and its first hit lowers
		// hp from 100.
		for (int i = 0; i < 100 && charstats.hp == 100; i++)
			play.Keys("1");
		Assert.Equal(100 - goblin.damage, charstats.hp);
		Assert.True(Move.flyingFromDamage);
		// The knockback sends the character right at 40, away from the goblin, and a spider
		// dropped on it during the invincibility must not lower hp again.
		Assert.Equal(40, Play.Character.rigidbody.velocity.x);
		Assert.InRange(charstats.invincibilityTimer, 40, 50);
		Play.Place("spider", 0, 0);
		play.Keys("30");
		Assert.Equal(100 - goblin.damage, charstats.hp);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WalkingEnemyTurnsAtAnEdgeOrAWall()
	{
		var play = new Play().Level(1);
		enemy spider = Play.Place("spider", 0, 0).GetComponent<enemy>();
		for (int i = 0; i < 400 && spider.state == 'R'; i++)
			play.Keys("1");
		Assert.Equal('L', spider.state);
		Assert.Equal(-11, spider.velocity);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TrapsAndWizardsShoot()
	{
		var play = new Play().Level(16).Keys("RightArrow").Keys("10");
		Play.Place("rightShooter", -8, 0);
		Play.Place("wizard", -20, 0);
		int arrows = 0, fireballs = 0;
		for (int i = 0; i < 250; i++)
		{
			play.Keys("1");
			// Counts are summed over frames, so one arrow alive for several frames counts several
			// times; only a sum above zero matters.
			arrows += Count("arrow(Clone)");
			fireballs += Count("fireball(Clone)");
		}
		Assert.True(arrows > 0);
		Assert.True(fireballs > 0);
		Assert.True(charstats.hp < 100);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LandingOnAnEnemyHurtsIt()
	{
		var play = new Play().Level(1).Keys("60").Keys("Z").Keys("8");
		enemy spider = Play.Place("spider", 0, -13).GetComponent<enemy>();
		for (int i = 0; i < 40 && spider.hp == 25; i++)
			play.Keys("1");
		Assert.True(spider.hp < 25);
		Assert.Equal(100, charstats.hp);
		// Landing on the spider 13 units below hurts it, spares the player and bounces the
		// character up at 85.
		Assert.Equal(85, Play.Character.rigidbody.velocity.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BossFliesAttacksShowsItsHealthAndItsDeathEndsTheLevel()
	{
		var play = new Play().Level(17);
		beholder boss = GameObject.Find("beholder(Clone)").GetComponent<beholder>();
		Vector3 start = boss.transform.position;
		// If the boss starts at 3000 hp, as the difficulty 0 case below expects, the shown value
		// is hp × 0.24: 3000 gives 720, and 50 gives 12.
		Assert.Contains("bossHealth 720", play.Texts);
		bool bombs = false, pearls = false, bullets = false;
		for (int i = 0; i < 2000 && !(bombs && pearls && bullets); i++)
		{
			play.Keys("1");
			bombs |= Count("bossbomb(Clone)") > 0;
			pearls |= Count("pearl(Clone)") > 0;
			bullets |= Count("bossbullet(Clone)") > 0;
		}
		Assert.True(bombs && pearls && bullets);
		Assert.NotEqual(start, boss.transform.position);
		boss.hp = 50;
		play.Keys("1");
		Assert.Contains("bossHealth 12", play.Texts);
		// The explosion is expected to kill the boss at 50 hp; Until then waits for the story
		// scene "testi" to load.
		Object.Instantiate(Game.prefabs["explosion"], boss.transform.position, Quaternion.identity);
		play.Until("testi").Keys("1");
		Assert.False(boss);
		Assert.Contains("+1 Hero Token", play.Texts);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(0, 3000)]
	[InlineData(5, 7200)]
	public void BossHpRisesWithDifficulty(int difficulty, int hp)
	{
		var play = new Play();
		// The Play constructor points PlayerPrefs at a new temporary file, so the difficulty is
		// set after it and before Level spawns the boss.
		PlayerPrefs.SetInt("Difficulty", difficulty);
		play.Level(17);
		Assert.Equal(hp, GameObject.Find("beholder(Clone)").GetComponent<beholder>().hp);
	}
}
