// Starts the game afresh from the example's main menu and plays frames with keys, as a player does
// through the example's console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public Play(int seed = 1)
	{
		// The game keeps its state in statics: each back to its first value, as in a new process.
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(charstats).Assembly.GetTypes())
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition)
						initial[f] = Copy(f.GetValue(null));
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial)
			field.Key.SetValue(null, Copy(field.Value));
		Engine.Reset();
		PlayerPrefs.file = Path.GetTempFileName();
		UnityEngine.Random.seed = seed;
		Game.Start();
	}

	static Dictionary<FieldInfo, object> initial;

	static object Copy(object value)
	{
		if (value is Array)
			return ((Array)value).Clone();
		if (value is IDictionary)
			return Activator.CreateInstance(value.GetType(), value);
		return value;
	}

	// Like a line of the example's console: key names, then how many frames to hold them.
	public Play Keys(string line)
	{
		var keys = new List<KeyCode>();
		int frames = 1;
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			if (!int.TryParse(word, out frames))
			{
				frames = 1;
				keys.Add(Enum.Parse<KeyCode>(word));
			}
		}
		for (int i = 0; i < frames; i++)
			Engine.Frame(keys, i == 0);
		return this;
	}

	// Until the scene is loaded anew, or the frames run out.
	public Play Until(string level, int frames = 400)
	{
		GameObject scripts = GameObject.Find("scripts");
		for (int i = 0; i < frames && GameObject.Find("scripts") == scripts; i++)
			Engine.Frame(new KeyCode[0], false);
		Assert.Equal(level, Application.loadedLevelName);
		return this;
	}

	public string Texts { get { return string.Join("\n", GUI.drawn); } }

	public static GameObject Character { get { return GameObject.Find("character(Clone)"); } }

	// A prefab placed where a player would find it, this far from the character.
	public static GameObject Place(string prefab, float x, float y)
	{
		Vector3 at = Character.transform.position + new Vector3(x, y, 0);
		return ((Transform)UnityEngine.Object.Instantiate(Game.prefabs[prefab], at, Game.prefabs[prefab].rotation)).gameObject;
	}

	// An item placed at the character's feet, with these properties, equipped with A.
	public Play Equip(System.Func<stats, stats> properties)
	{
		collect item = Place("randomItem", 0, 0).GetComponent<collect>();
		Keys("1");
		item.s = properties(item.s);
		return Keys("A").Keys("1");
	}

	// Until the attack's cooldown has run out.
	public Play Ready()
	{
		for (int i = 0; i < 100 && charstats.attackCooldown > 0; i++)
			Keys("1");
		return this;
	}

	// Into a level of the depth, through the story scene where it has one.
	public Play Level(int depth)
	{
		charstats.dungeonLevel = depth;
		universal.currentDungeonDepth = depth - 1;
		Keys("Z").Until("testi").Keys("Z").Until("maingame");
		return Keys("1");
	}
}
