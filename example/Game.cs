// The host's part of the game, which the engine would load from the project's scene and prefab
// files: the five scenes and the prefabs that they and the scripts instantiate. Art and sound are
// blank placeholders. Tiles are 10 units apart.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Game
{
	public static Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
	static Dictionary<string, Material> materials = new Dictionary<string, Material>();

	// Builds the prefabs, registers the scenes and loads the main menu.
	public static void Start()
	{
		Engine.makingPrefabs = true;
		BuildPrefabs();
		Engine.makingPrefabs = false;
		Engine.scenes["mainmenu"] = MainMenu;
		Engine.scenes["store"] = () => Scripts<store>();
		Engine.scenes["testi"] = () => Scripts<textScene>();
		Engine.scenes["death"] = () => Scripts<death>();
		Engine.scenes["maingame"] = MainGame;
		Application.LoadLevel("mainmenu");
		Engine.EndFrame();
	}

	static T Scripts<T>() where T : MonoBehaviour
	{
		var scripts = new GameObject("scripts");
		scripts.AddComponent<fade>();
		return scripts.AddComponent<T>();
	}

	static void MainMenu()
	{
		mainmenu menu = Scripts<mainmenu>();
		var background = new GameObject("background");
		background.AddComponent<MeshRenderer>().material = new Material();
		menu.background = background.transform;
		menu.cavernBG = materials["cavernBG"];
		var uniScripts = new GameObject("uniScripts");
		universal music = uniScripts.AddComponent<universal>();
		music.cavernMusic = new AudioClip { name = "cavern" };
		music.dungeonMusic = new AudioClip { name = "dungeon" };
		music.lavaMusic = new AudioClip { name = "lava" };
		music.bossMusic = new AudioClip { name = "boss" };
		uniScripts.AddComponent<keepOnLoad>().name = "uniScripts";
		uniScripts.AddComponent<AudioSource>();
	}

	static void MainGame()
	{
		generate level = Scripts<generate>();
		foreach (FieldInfo field in typeof(generate).GetFields())
		{
			if (field.FieldType == typeof(Transform))
				field.SetValue(level, prefabs[field.Name]);
			else if (field.FieldType == typeof(Material))
				field.SetValue(level, materials[field.Name]);
		}
	}

	static Transform Make(string name, string tag, float width, float height, bool body, params Type[] scripts)
	{
		var go = new GameObject(name);
		go.tag = tag ?? "Untagged";
		go.AddComponent<MeshRenderer>().material = new Material();
		if (width > 0)
			go.AddComponent<BoxCollider>().size = new Vector3(width, height, 10);
		if (body)
			go.AddComponent<Rigidbody>();
		foreach (Type script in scripts)
			go.AddComponent(script);
		prefabs[name] = go.transform;
		return go.transform;
	}

	static Transform Child(Transform parent, Transform child, float x, float y)
	{
		child.parent = parent;
		child.position = new Vector3(x, y, 0);
		return child;
	}

	static void NoGravity(Transform t)
	{
		t.rigidbody.useGravity = false;
	}

	static Transform Projectile(string name, string tag, string id, bool gravity)
	{
		Transform t = Make(name, tag, 2, 2, true, typeof(arrow));
		t.GetComponent<arrow>().id = id;
		t.rigidbody.useGravity = gravity;
		return t;
	}

	static Transform Enemy(string name, Type script, string feeler)
	{
		Transform t = Make(name, "enemy", 8, 8, true, script, typeof(charAnimation), typeof(AudioSource));
		enemy e = t.GetComponent<enemy>();
		e.blood = prefabs["blood"];
		e.bone = prefabs["bone"];
		e.strikeparticle = prefabs["strikeparticle"];
		e.coin = prefabs["coin"];
		e.item = prefabs["randomItem"];
		e.damageNumber = prefabs["damageNumber"];
		if (feeler != null)
		{
			Transform f = Child(t, Make("feeler", "vainukoira", 2, 4, true, typeof(vainukoira)), 5, -3);
			NoGravity(f);
			f.GetComponent<vainukoira>().enemyName = feeler;
		}
		return t;
	}

	static void BuildPrefabs()
	{
		prefabs.Clear();
		foreach (string name in new[] { "cavernBG", "dungeonBG", "lavaBG" })
			materials[name] = new Material { name = name };
		foreach (string name in new[] { "cavern_bg", "dungeon_bg", "lava_bg", "caverndeco1", "caverndeco2", "caverndeco3", "dungeondeco1",
			"dungeondeco2", "dungeondeco3", "lavadeco1", "lavadeco2", "lavadeco3", "woodbg" })
			Make(name, null, 0, 0, false);
		foreach (string name in new[] { "blood", "bone", "strikeparticle", "splinter", "shard", "flyingDirt", "chestParticle", "rareParticle", "legendaryParticle" })
			Make(name, null, 0, 0, true);
		foreach (string name in new[] { "regularTile", "regularTile2", "regularTile3", "regularTile4", "regularTile5", "regularTileGrass", "dungeonTile",
			"dungeonTile2", "dungeonTile3", "dungeonTileTop", "lavaTile", "lavaTile2", "lavaTile3", "lavaTileTop", "rockTile", "woodtile" })
			Make(name, "Floor", 10, 10, false);
		Make("unbreakable", "unbreakable", 10, 10, false);
		Make("damageNumber", null, 0, 0, true, typeof(damageNumber), typeof(TextMesh));

		// pickups
		Make("coin", null, 3, 3, true, typeof(coin));
		Make("key", null, 4, 4, true, typeof(key));
		Make("healthcollect", null, 4, 4, true, typeof(healthcollect), typeof(charAnimation));
		Make("bombcollect", null, 4, 4, true, typeof(bombcollect), typeof(charAnimation));
		collect item = Make("randomItem", "Item", 4, 4, true, typeof(collect), typeof(charAnimation)).GetComponent<collect>();
		item.rareParticle = prefabs["rareParticle"];
		item.legendaryParticle = prefabs["legendaryParticle"];
		Make("randomPotion", "potion", 3, 4, true, typeof(potioncollect));
		chest box = Make("chest", "chest", 0, 0, false, typeof(chest), typeof(charAnimation)).GetComponent<chest>();
		box.item = prefabs["randomItem"];
		box.coin = prefabs["coin"];
		box.chestParticle = prefabs["chestParticle"];
		crate c = Make("crate", "Crate", 8, 8, false, typeof(crate)).GetComponent<crate>();
		c.splinter = prefabs["splinter"];
		c.item = prefabs["randomItem"];
		c.bomb = prefabs["bombcollect"];
		c.coin = prefabs["coin"];
		c.potion = prefabs["randomPotion"];
		vase v = Make("vase", "Crate", 6, 6, false, typeof(vase)).GetComponent<vase>();
		v.shard = prefabs["shard"];
		v.coin = prefabs["coin"];
		v.potion = prefabs["randomPotion"];
		Make("itemSpawner", null, 0, 0, false, typeof(itemSpawner)).GetComponent<itemSpawner>().item = prefabs["randomItem"];
		Make("torch", null, 0, 0, false, typeof(torchlight), typeof(Light));
		Make("exit", null, 0, 0, false, typeof(exit));
		Make("ladder", null, 0, 0, false, typeof(ladder));

		// enemy projectiles and traps
		Projectile("arrow", "enemy", "arrow", false);
		Projectile("birdpoo", "arrow", "birdpoo", true);
		Projectile("fireball", "arrow", "fireball", false);
		Projectile("pearl", "arrow", "pearl", false);
		Projectile("bossbullet", "arrow", "bossbullet", false);
		Projectile("lavapiece", "arrow", "lava", true);
		arrow bossbomb = Projectile("bossbomb", "arrow", "bossbomb", true).GetComponent<arrow>();
		bossbomb.isBomb = true;
		bossbomb.splinter = prefabs["splinter"];
		Make("leftShooter", null, 10, 10, false, typeof(arrowshoot)).GetComponent<arrowshoot>().arrowPrefab = prefabs["arrow"];
		arrowshoot right = Make("rightShooter", null, 10, 10, false, typeof(arrowshoot)).GetComponent<arrowshoot>();
		right.arrowPrefab = prefabs["arrow"];
		right.left = false;
		Make("lavashower", null, 2, 2, false, typeof(lavashower)).GetComponent<lavashower>().lavapiece = prefabs["lavapiece"];

		// enemies
		Enemy("enemy", typeof(goblin), "").GetComponent<enemy>().id = "goblin";
		Enemy("reaper", typeof(goblin), "").GetComponent<enemy>().id = "reaper";
		Enemy("spider", typeof(enemy), "");
		foreach (string name in new[] { "bat", "bird" })
		{
			Transform flyer = Enemy(name, name == "bat" ? typeof(bat) : typeof(bird), null);
			flyer.GetComponent<enemy>().flying = true;
			NoGravity(flyer);
		}
		prefabs["bird"].GetComponent<bird>().poo = prefabs["birdpoo"];
		foreach (string name in new[] { "wizard", "redwizard" })
		{
			wizard w = Enemy(name, typeof(wizard), name).GetComponent<wizard>();
			w.redWizard = name == "redwizard";
			w.fireball = prefabs["fireball"];
			w.lavadrop = prefabs["lavapiece"];
		}
		foreach (string name in new[] { "spikeball", "downspikes", "ceilingSpikes" })
		{
			Transform spikes = Enemy(name, typeof(enemy), null);
			spikes.GetComponent<enemy>().spikeball = true;
			spikes.GetComponent<enemy>().flying = true;
			NoGravity(spikes);
		}
		Transform boss = Enemy("beholder", typeof(beholder), null);
		prefabs["bossBeholder"] = boss;
		boss.GetComponent<BoxCollider>().size = new Vector3(20, 20, 10);
		NoGravity(boss);
		beholder b = boss.GetComponent<beholder>();
		b.bossbullet = prefabs["bossbullet"];
		b.bossbomb = prefabs["bossbomb"];
		b.pearl = prefabs["pearl"];
		b.bossHealth = new Texture2D(1, 1) { name = "bossHealth" };
		Transform tentacle = Child(boss, Enemy("tentacle", typeof(tentacle), null), 0, -14);
		NoGravity(tentacle);

		// the character and what it throws
		Make("strike", "Bullet", 8, 8, true, typeof(strikecoll)).collider.isTrigger = true;
		NoGravity(prefabs["strike"]);
		Make("explosion", null, 0, 0, false, typeof(explosion), typeof(charAnimation), typeof(AudioSource)).GetComponent<explosion>().flyingDirt = prefabs["flyingDirt"];
		bomb bomb = Make("bomb", "bomb", 3, 3, true, typeof(bomb)).GetComponent<bomb>();
		bomb.explosion = prefabs["explosion"];
		bomb.cursebomb = bomb.transform;
		Make("friendlyFireball", "Bullet", 3, 3, true, typeof(friendlyProjectile));
		NoGravity(prefabs["friendlyFireball"]);
		Make("pickaxe", null, 3, 3, true, typeof(pickaxe)).GetComponent<pickaxe>().flyingDirt = prefabs["flyingDirt"];
		NoGravity(prefabs["pickaxe"]);
		Transform character = Make("character", "GameController", 6, 9, true,
			typeof(Move), typeof(charstats), typeof(strike), typeof(inventory), typeof(charAnimation), typeof(AudioSource));
		// The camera looks from z = 0, out of the explosions' reach.
		Child(character, Make("Main Camera", null, 0, 0, false, typeof(cameramove)), 0, 0).position = new Vector3(0, 0, -60);
		Transform sword = Child(character, Make("sword", "unbreakable", 0, 0, false, typeof(equippedSword), typeof(charAnimation)), 1.44f, 3.78f);
		strike s = character.GetComponent<strike>();
		s.attackPrefab = prefabs["strike"];
		s.bomb = prefabs["bomb"];
		s.friendlyFireball = prefabs["friendlyFireball"];
		s.pickaxe = prefabs["pickaxe"];
		s.equippedWep = sword;
	}
}
