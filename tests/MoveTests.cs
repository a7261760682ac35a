/*
 * Checks walking, jumping, looking down, the extra jump, ladders and fall damage by playing key
 * frames and comparing positions of the character and camera before and after.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Moving.
public class MoveTests
{
	/// <summary>
	/// Found again on each use through Play.Character, so it follows the current character object.
	/// </summary>
	static Transform Character { get { return Play.Character.transform; } }

	[Fact]
	public void ArrowsWalkZJumpsAndDownLooksBelow()
	{
		var play = new Play().Level(1).Keys("10");
		float x = Character.position.x;
		play.Keys("RightArrow 5");
		Assert.True(Character.position.x > x + 5);
		play.Keys("60");
		float y = Character.position.y;
		play.Keys("Z").Keys("5");
		Assert.True(Character.position.y > y + 5);
		// Holding DownArrow must drop the camera more than 10 below the character, and one frame
		// without it brings the camera level again.
		play.Keys("60").Keys("DownArrow 10");
		Transform camera = GameObject.Find("Main Camera").transform;
		Assert.True(camera.position.y < Character.position.y - 10);
		play.Keys("1");
		Assert.Equal(Character.position.y, camera.position.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void JumpBonusGivesAJumpInTheAir()
	{
		var play = new Play().Level(1).Equip(s => { s.jumpBonus = true; return s; }).Keys("60");
		Assert.Equal(2, charstats.jumps);
		play.Keys("Z").Keys("8").Keys("Z").Keys("1");
		Assert.Equal(0, charstats.jumps);
		Assert.True(Play.Character.rigidbody.velocity.y > 50);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void UpAndDownClimbALadder()
	{
		var play = new Play().Level(1).Keys("10");
		var ladders = Object.FindSceneObjectsOfType(typeof(ladder)).Select(l => ((ladder)l).transform.position).ToList();
		// The chosen ladder has two more ladder tiles 10 and 20 above it; Vector3 equality in
		// Contains tolerates tiny float errors.
		Character.position = ladders.First(l => ladders.Contains(l + new Vector3(0, 10, 0)) && ladders.Contains(l + new Vector3(0, 20, 0)));
		play.Keys("1");
		float y = Character.position.y;
		play.Keys("UpArrow 10");
		Assert.True(Move.climbmode);
		Assert.True(Character.position.y > y + 3);
		y = Character.position.y;
		play.Keys("DownArrow 6");
		Assert.True(Character.position.y < y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LongFallOntoTheFloorCostsATenthOfHp()
	{
		var play = new Play().Level(1).Keys("10");
		var solid = Object.FindSceneObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.rigidbody == null)
			.Select(c => ((int)Mathf.Round(c.transform.position.x / 10), (int)Mathf.Round(-c.transform.position.y / 10))).ToHashSet();
		var ledge = GameObject.FindGameObjectsWithTag("Floor").Select(f => ((int)Mathf.Round(f.transform.position.x / 10), (int)Mathf.Round(-f.transform.position.y / 10)))
			.First(f => Enumerable.Range(1, 12).All(up => !solid.Contains((f.Item1, f.Item2 - up))));
		// A tile in row 20 puts the character in row 8, at y = -80, for a 12-row fall.
		Character.position = new Vector3(ledge.Item1 * 10, -(ledge.Item2 - 12) * 10, Character.position.z);
		play.Keys("RightArrow").Keys("100");
		Assert.Equal(90, charstats.hp);
		Assert.Empty(Engine.errors);
	}
}
