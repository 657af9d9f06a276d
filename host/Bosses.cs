using UnityEngine;

/// <summary>
/// The bosses' rooms and prefabs: the hero met as the winter's boss, with his room's marks, the
/// story room after him, and the astral god's room, with only the objects and values their
/// scripts read.
/// </summary>
public static partial class Scenes
{
	static void RegisterBosses()
	{
		Engine.RegisterPrefab("Modules/PlayerBossRoom", BuildPlayerBossRoom);
		Engine.RegisterPrefab("Modules/CutsceneRooms/PlayerBossCutscene", BuildPlayerBossCutscene);
		foreach (string hero in HEROES)
		{
			string name = hero;
			Engine.RegisterPrefab("Characters/Enemies/Bosses/Boss" + name, () => BuildBossPlayer(name));
		}
		Engine.RegisterPrefab("Modules/FinalBossRoom", BuildFinalBossRoom);
		Engine.RegisterPrefab("Characters/Enemies/Bosses/BossFinal", BuildBossFinal);
		foreach (string item in new[] { "Weapon", "Spell", "Aspect" })
		{
			string kind = item;
			Engine.RegisterPrefab("Characters/Enemies/Bosses/BossFinal" + kind, () => BuildBossFinalItem(kind));
		}
	}

	/// <summary>
	/// The astral god's room, the last level's exit room: where he stands, where his weapon, spell
	/// and aspect strike from and idle, his whirlwind's points, the room's corners and the wall
	/// its script takes down.
	/// </summary>
	static GameObject BuildFinalBossRoom()
	{
		GameObject room = BuildRoom("FinalBossRoom", false);
		FinalBossEvent final = Child(room, "FinalBossEvent", Vector3.zero).AddComponent<FinalBossEvent>();
		final.BossSpawnPosition = Child(room, "BossSpawnPosition", new Vector3(0f, 6f, 0f));
		final.ItemAttackPositions = Points(room, "ItemAttack", new Vector3(0f, 11f, 0f), new Vector3(0f, 6f, 0f), new Vector3(0f, 1.5f, 0f));
		final.ItemIdlePath = Points(room, "ItemIdle", new Vector3(-8f, 12f, 0f), new Vector3(8f, 12f, 0f), new Vector3(8f, 9f, 0f), new Vector3(-8f, 9f, 0f));
		final.WhirlwindPoints = Points(room, "Whirlwind", new Vector3(6f, 1.1f, 0f), new Vector3(-6f, 1.1f, 0f), new Vector3(-18f, 1.1f, 0f), new Vector3(18f, 1.1f, 0f));
		final.BottomLeftPoint = Child(room, "BottomLeftPoint", new Vector3(-19f, 0.6f, 0f)).transform;
		final.TopRightPoint = Child(room, "TopRightPoint", new Vector3(19f, 13f, 0f)).transform;
		final.LeftExit = Child(room, "LeftExit", new Vector3(-20f, 7f, 0f));
		return room;
	}

	/// <summary>
	/// The astral god: his two looks, the shield he raises, his weapon, spell and aspect, a hitbox
	/// that stays while his own colliders are off, and no gravity.
	/// </summary>
	static GameObject BuildBossFinal()
	{
		GameObject root = new GameObject("BossFinal");
		root.tag = "CleanUp";
		root.AddComponent<CharacterController>();
		root.AddComponent<CapsuleCollider>();
		Box(root, "Hitbox", new Vector3(0f, 1f, 0f), new Vector3(2f, 3f, 2f), true);
		Child(root, "Renderer", Vector3.zero).AddComponent<Renderer>();
		Child(root, "Renderer2", Vector3.zero).AddComponent<Renderer>();
		Child(Child(root, "joints", Vector3.zero), "Hips", new Vector3(0f, 1f, 0f));
		root.AddComponent<Animation>();
		root.AddComponent<Movement>().m_gravity = 0f;
		GameObject shield = Child(root, "Shield", Vector3.zero);
		shield.AddComponent<Renderer>();
		BossFinal boss = root.AddComponent<BossFinal>();
		boss.m_enemyType = EnemyType.ENEMY_FinalBoss;
		boss.m_eMaxHealth = 3000;
		boss.m_attackDamage = 100;
		boss.m_shield = shield;
		boss.m_weaponEquipPoint = Child(root, "WeaponEquipPoint", new Vector3(1f, 1f, 0f)).transform;
		boss.m_weaponPrefab = Resources.Load("Characters/Enemies/Bosses/BossFinalWeapon") as GameObject;
		boss.m_spellPrefab = Resources.Load("Characters/Enemies/Bosses/BossFinalSpell") as GameObject;
		boss.m_aspectPrefab = Resources.Load("Characters/Enemies/Bosses/BossFinalAspect") as GameObject;
		boss.m_whitePixel = Blank("GUI/WhitePixel");
		boss.m_blackPixel = Blank("GUI/BlackPixel");
		root.AddComponent<AI_BossFinal>();
		Child(root, "MapIcon", Vector3.zero).AddComponent<MinimapIcon>();
		return root;
	}

	/// <summary>
	/// The astral god's weapon, which swings, his spell, which casts, or his aspect, which throws
	/// fire.
	/// </summary>
	static GameObject BuildBossFinalItem(string a_kind)
	{
		GameObject root = new GameObject("BossFinal" + a_kind);
		root.tag = "Enemy";
		root.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
		Child(root, "Renderer", Vector3.zero).AddComponent<Renderer>();
		BossFinalWeapon item = a_kind == "Spell" ? root.AddComponent<BossFinalSpell>() : a_kind == "Aspect" ? root.AddComponent<BossFinalAspect>() : root.AddComponent<BossFinalWeapon>();
		item.m_baseHealth = 300;
		item.m_attackDamage = 75;
		item.m_attackRange = 12f;
		if (a_kind == "Spell")
		{
			SpellHand(item, true);
		}
		item.m_throwsProjectile = a_kind == "Aspect";
		item.m_projectileType = ProjectileType.PROJECTILE_FireBomb;
		Child(root, "MapIcon", Vector3.zero).AddComponent<MinimapIcon>();
		return root;
	}

	/// <summary>
	/// The winter's boss room, a level's exit room: where the boss stands, the marks of the
	/// heroes' special attacks, the barrier and jump pad of its way on, and the reward.
	/// </summary>
	static GameObject BuildPlayerBossRoom()
	{
		GameObject room = BuildRoom("PlayerBossRoom", true);
		PlayerBossEvent boss = Child(room, "PlayerBossEvent", Vector3.zero).AddComponent<PlayerBossEvent>();
		boss.FinishBarrier = Child(room, "FinishBarrier", new Vector3(12f, 1.5f, 0f));
		boss.JumpPad = HiddenJumpPad(room);
		boss.BossSpawnPosition = Child(room, "BossSpawnPosition", new Vector3(10f, 1.1f, 0f));
		boss.Loot = Resources.Load("Weapons/TierII/" + Weapon.WeaponType.TYPE_Gada) as GameObject;
		boss.LootSpawnPoint = Child(room, "LootSpawnPoint", new Vector3(0f, 1f, 0f));
		boss.DashTrailLeft = Child(room, "DashTrailLeft", new Vector3(-18f, 0f, 0f)).transform;
		boss.DashTrailRight = Child(room, "DashTrailRight", new Vector3(18f, 0f, 0f)).transform;
		boss.ChulainnFireSpawns = Points(room, "ChulainnFire", new Vector3(-12f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(12f, 0f, 0f));
		boss.GilgameshLeftRockSpawns = Points(room, "GilgameshLeftRock", new Vector3(-19f, 2f, 0f), new Vector3(-19f, 6f, 0f));
		boss.GilgameshRightRockSpawns = Points(room, "GilgameshRightRock", new Vector3(19f, 2f, 0f), new Vector3(19f, 6f, 0f));
		boss.MidasRainSpawns = Points(room, "MidasRain", new Vector3(-12f, 13f, 0f), new Vector3(-4f, 13f, 0f), new Vector3(4f, 13f, 0f), new Vector3(12f, 13f, 0f));
		return room;
	}

	static Transform[] Points(GameObject a_room, string a_name, params Vector3[] a_positions)
	{
		Transform[] points = new Transform[a_positions.Length];
		for (int i = 0; i < points.Length; ++i)
		{
			points[i] = Child(a_room, a_name + i, a_positions[i]).transform;
		}
		return points;
	}

	/// <summary>
	/// A hero as the winter's boss: his kind, his weapon's reach and a rock to throw for the
	/// kinds that throw.
	/// </summary>
	static GameObject BuildBossPlayer(string a_hero)
	{
		GameObject root = new GameObject("Boss" + a_hero);
		root.tag = "Enemy";
		root.AddComponent<CharacterController>();
		Child(root, "Renderer", Vector3.zero).AddComponent<Renderer>();
		root.AddComponent<Animation>();
		Child(Child(root, "joints", Vector3.zero), "Hips", new Vector3(0f, 1f, 0f));
		BossPlayer boss;
		switch (a_hero)
		{
			case "Gilgamesh": boss = root.AddComponent<BossGilgamesh>(); break;
			case "Chulainn": boss = root.AddComponent<BossChulainn>(); break;
			case "Midas": boss = root.AddComponent<BossMidas>(); break;
			case "Hanuman": boss = root.AddComponent<BossHanuman>(); break;
			default: boss = root.AddComponent<BossPlayer>(); break;
		}
		boss.m_enemyType = (EnemyType)System.Enum.Parse(typeof(EnemyType), "ENEMY_BossPlayer" + a_hero);
		boss.m_baseHealth = 2000;
		boss.m_attackDamage = 100;
		boss.m_attackRange = 3f;
		boss.m_projectileType = ProjectileType.PROJECTILE_BruteRock;
		root.AddComponent<Movement>();
		root.AddComponent<EnemyAI>().m_speed = 0.6f;
		Child(root, "MapIcon", Vector3.zero).AddComponent<MinimapIcon>();
		return root;
	}

	/// <summary>
	/// The story room after the winter's boss: Gilgamesh and Chulainn lie felled in it, one shown
	/// by the story's script.
	/// </summary>
	static GameObject BuildPlayerBossCutscene()
	{
		GameObject room = BuildRoom("PlayerBossCutscene", false);
		GilgameshBossCutscene cutscene = Child(room, "GilgameshBossCutscene", Vector3.zero).AddComponent<GilgameshBossCutscene>();
		cutscene.m_Gilgamesh = FelledHero(room, "Gilgamesh");
		cutscene.m_Chulainn = FelledHero(room, "Chulainn");
		return room;
	}

	static GameObject FelledHero(GameObject a_room, string a_name)
	{
		GameObject hero = Child(a_room, a_name, new Vector3(6f, 1.1f, 0f));
		hero.AddComponent<CharacterController>();
		Child(Child(hero, "joints", Vector3.zero), "Hips", new Vector3(0f, 1f, 0f));
		Engine.AddClip(hero.AddComponent<Animation>(), "CS2mem1_sitToAscend", 1f);
		hero.AddComponent<Character>();
		hero.AddComponent<Movement>();
		return hero;
	}
}
