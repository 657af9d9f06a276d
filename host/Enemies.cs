/*
 * Builds the enemy prefabs, their thrown and spell projectiles, the fire they leave and the fight
 * rooms in code, and registers each builder with Engine under the Resources path the game loads it
 * from. RegisterEnemies only records builders, and each prefab is built on its first
 * Resources.Load. So the bolt and fire that SpellHand and BuildThrown load already exist by the
 * time an enemy or projectile is built. BuildEnemy turns one ENEMIES row, read by position, into a
 * GameObject whose enemy class, collider, movement and weapon come from the kind and attack
 * columns. BuildFightRoom loads enemies back by their row names through Waves.
 */
using UnityEngine;

/// <summary>
/// The enemies' prefabs, their projectiles, the room's spawners and the fight room, with only the
/// values the code reads; the numbers are in hundredths of a heart.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The enemies the spawners and the enemy types load: name, kind, health, damage, reach, speed,
	/// what they attack with.
	/// </summary>
	static readonly object[][] ENEMIES =
	{
		new object[] { "Grunt", EnemyType.ENEMY_Grunt, "Grunt", 200, 50, 3f, 0.5f, "" },
		new object[] { "ShieldGrunt", EnemyType.ENEMY_ShieldGrunt, "Grunt", 200, 50, 3f, 0.5f, "Shield" },
		new object[] { "GoldenGrunt", EnemyType.ENEMY_GoldenGrunt, "Grunt", 300, 50, 3f, 0.5f, "" },
		new object[] { "ShieldGruntTiamat", EnemyType.ENEMY_ShieldGrunt, "Grunt", 200, 50, 3f, 0.5f, "Shield" },
		new object[] { "GruntMage", EnemyType.ENEMY_GruntMage, "GruntMage", 150, 50, 15f, 0.4f, "Spell_GruntMage" },
		new object[] { "ShieldGruntMage", EnemyType.ENEMY_ShieldGruntMage, "GruntMage", 150, 50, 15f, 0.4f, "Spell_GruntMage Shield" },
		new object[] { "ShieldGruntMageTiamat", EnemyType.ENEMY_ShieldGruntMage, "GruntMage", 150, 50, 15f, 0.4f, "Spell_GruntMage Shield" },
		new object[] { "Stalker", EnemyType.ENEMY_Stalker, "Stalker", 250, 75, 3f, 0.8f, "" },
		new object[] { "ShieldStalker", EnemyType.ENEMY_ShieldStalker, "Stalker", 250, 75, 3f, 0.8f, "Shield" },
		new object[] { "Brute", EnemyType.ENEMY_Brute, "Brute", 500, 100, 15f, 0.3f, "PROJECTILE_BruteRock" },
		new object[] { "Fly", EnemyType.ENEMY_Fly, "Fly", 100, 25, 2f, 0.4f, "" },
		new object[] { "FlySmall", EnemyType.ENEMY_SmallFly, "Fly", 50, 25, 2f, 0.5f, "" },
		new object[] { "FireFly", EnemyType.ENEMY_FireFly, "Fly", 100, 50, 2f, 0.4f, "" },
		new object[] { "LoveBug", EnemyType.ENEMY_Lovebug, "Fly", 100, 25, 2f, 0.4f, "" },
		new object[] { "LoveBugSmall", EnemyType.ENEMY_LovebugSmall, "Fly", 50, 25, 2f, 0.5f, "" },
		new object[] { "LoveBugBurning", EnemyType.ENEMY_LovebugFire, "Fly", 100, 50, 2f, 0.4f, "" },
		new object[] { "FlySmallSerket", EnemyType.ENEMY_SmallFlySerket, "Fly", 50, 25, 2f, 0.5f, "" },
		new object[] { "SpitFly", EnemyType.ENEMY_SpitFly, "SpitFly", 100, 25, 15f, 0.3f, "Spell_FlySpitNormal" },
		new object[] { "MamaFly", EnemyType.ENEMY_MamaFly, "MamaFly", 400, 50, 2f, 0.3f, "" },
		new object[] { "Worm", EnemyType.ENEMY_Worm, "Worm", 200, 50, 3f, 0f, "" },
		new object[] { "SpitWorm", EnemyType.ENEMY_SpitWorm, "Worm", 200, 50, 15f, 0f, "PROJECTILE_WormSpit" },
		new object[] { "SuicideGrunt", EnemyType.ENEMY_SuicideGrunt, "SuicideGrunt", 100, 150, 2f, 0.6f, "" },
		new object[] { "SuicideGruntFast", EnemyType.ENEMY_SuicideGruntFast, "SuicideGrunt", 100, 150, 2f, 0.9f, "" },
		new object[] { "BurningSuicideGrunt", EnemyType.ENEMY_SuicideGrunt, "SuicideGrunt", 100, 200, 2f, 0.6f, "" },
		new object[] { "Alchemist", EnemyType.ENEMY_Alchemist, "", 250, 75, 15f, 0.3f, "PROJECTILE_FireBomb" },
		new object[] { "LightningAlchemist", EnemyType.ENEMY_Alchemist, "", 250, 75, 15f, 0.3f, "PROJECTILE_BruteBomb" },
		new object[] { "IceAlchemist", EnemyType.ENEMY_Alchemist, "", 250, 75, 15f, 0.3f, "PROJECTILE_BruteBomb" },
		new object[] { "DemonPot", EnemyType.ENEMY_DemonPot, "", 150, 50, 3f, 0.4f, "" },
		new object[] { "AstralTear", EnemyType.ENEMY_AstralTear, "", 300, 75, 3f, 0.5f, "" },
		new object[] { "FrozenOrb", EnemyType.ENEMY_FrozenOrb, "FrozenOrb", 100, 50, 0f, 0f, "Spell_GruntMage" },
	};

	/// <summary>
	/// Records a builder for every ENEMIES row, every ProjectileType value, the enemy bolt and the
	/// fire. Nothing is built here, so the order of these registrations does not matter as long as
	/// all of them run before the first load.
	/// </summary>
	static void RegisterEnemies()
	{
		foreach (object[] enemy in ENEMIES)
		{
			// A fresh local for each iteration, so each lambda keeps its own row instead of
			// sharing the loop variable, whatever foreach capture rules the compiler follows.
			object[] values = enemy;
			// The path ends in the row's first column, the name Waves loads by. Rows such as
			// ShieldGrunt and ShieldGruntTiamat share an EnemyType but still get separate prefabs.
			Engine.RegisterPrefab("Characters/Enemies/" + values[0], () => BuildEnemy(values));
		}
		// Every value of the enum gets a thrown prefab, including any that no ENEMIES row names.
		foreach (ProjectileType type in System.Enum.GetValues(typeof(ProjectileType)))
		{
			// Copied for the same closure reason as values above.
			ProjectileType projectile = type;
			Engine.RegisterPrefab(type.ResourcePath(), () => BuildThrown(projectile));
		}
		// SpellHand loads this bolt by path, and BuildThrown loads this fire, when they build.
		Engine.RegisterPrefab("Spells/Projectiles/EnemyBolt", BuildBolt);
		Engine.RegisterPrefab("Particle/Fire", BuildFire);
	}

	/// <summary>The spell a_enemy casts, a grunt mage's or a fly's spit, in a hand of its own.</summary>
	static Spell SpellHand(Enemy a_enemy, bool a_gruntMage)
	{
		// The spell sits on its own child of the enemy, named Spell; a FrozenOrb later keeps this
		// child's GameObject.
		GameObject hand = Child(a_enemy.gameObject, "Spell", Vector3.zero);
		// The cast gives both branches of the conditional the type Spell.
		Spell spell = a_gruntMage ? (Spell)hand.AddComponent<Spell_GruntMage>() : hand.AddComponent<Spell_FlySpitNormal>();
		// Damage is taken from the enemy, so BuildEnemy calls this only after m_attackDamage is
		// filled.
		spell.m_spellDamage = a_enemy.m_attackDamage;
		spell.m_staggerDamage = 20;
		spell.m_speed = 20f;
		spell.m_lifetime = 2f;
		spell.m_spellProjectile = Resources.Load("Spells/Projectiles/EnemyBolt") as GameObject;
		return spell;
	}

	/// <summary>
	/// Example: the SpitWorm row has kind Worm and attack PROJECTILE_WormSpit. It gets a Worm
	/// component, a thrown projectile, a CharacterController but no Movement, a
	/// SkinnedMeshRenderer, a WormTerritory box and no spell hand.
	/// </summary>
	static GameObject BuildEnemy(object[] a_values)
	{
		string name = (string)a_values[0];
		string kind = (string)a_values[2];
		string attack = (string)a_values[7];
		// Contains("Fly") takes in Fly, SpitFly and MamaFly, and FrozenOrb is added by name.
		// Flying kinds get a box collider instead of a CharacterController.
		bool flies = kind.Contains("Fly") || kind == "FrozenOrb";
		GameObject root = new GameObject(name);
		root.tag = "Enemy";
		Enemy enemy;
		// Rows with an empty kind (Alchemist, the two other alchemists, DemonPot and AstralTear)
		// fall to the default and get the plain Enemy class.
		switch (kind)
		{
			case "Brute": enemy = root.AddComponent<Brute>(); break;
			case "Grunt": enemy = root.AddComponent<Grunt>(); break;
			case "GruntMage": enemy = root.AddComponent<GruntMage>(); break;
			case "Stalker": enemy = root.AddComponent<Stalker>(); break;
			case "Fly": enemy = root.AddComponent<Fly>(); break;
			case "SpitFly": enemy = root.AddComponent<SpitFly>(); break;
			case "MamaFly": enemy = root.AddComponent<MamaFly>(); break;
			case "Worm": enemy = root.AddComponent<Worm>(); break;
			case "SuicideGrunt": enemy = root.AddComponent<SuicideGrunt>(); break;
			case "FrozenOrb": enemy = root.AddComponent<FrozenOrb>(); break;
			default: enemy = root.AddComponent<Enemy>(); break;
		}
		// These casts unbox, so each column must hold exactly the boxed type read here: int in
		// columns 3 and 4, float in 5 and 6. A row written with 3 where 3f is meant throws
		// InvalidCastException when its prefab is first built.
		enemy.m_enemyType = (EnemyType)a_values[1];
		enemy.m_baseHealth = (int)a_values[3];
		enemy.m_attackDamage = (int)a_values[4];
		enemy.m_attackRange = (float)a_values[5];
		// Shield may follow a spell name, as in "Spell_GruntMage Shield", which gives both a spell
		// hand and a starting shield.
		enemy.m_startsShielded = attack.Contains("Shield");
		if (attack.StartsWith("PROJECTILE_"))
		{
			enemy.m_throwsProjectile = true;
			// The whole attack text, prefix included, must be a ProjectileType member name such as
			// PROJECTILE_BruteRock, or Enum.Parse throws ArgumentException.
			enemy.m_projectileType = (ProjectileType)System.Enum.Parse(typeof(ProjectileType), attack);
		}
		if (flies)
		{
			root.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
		}
		else
		{
			root.AddComponent<CharacterController>();
		}
		// Only ground kinds other than Worm get Movement; worms and fliers have none.
		if (!flies && kind != "Worm")
		{
			root.AddComponent<Movement>();
		}
		// Column 6 feeds the AI speed; both worm rows and FrozenOrb give 0.
		root.AddComponent<EnemyAI>().m_speed = (float)a_values[6];
		GameObject body = Child(root, "Renderer", Vector3.zero);
		if (kind == "Worm")
		{
			body.AddComponent<SkinnedMeshRenderer>();
			// Worms also get a 16 by 6 by 4 box named WormTerritory, centred 2 units up, which
			// carries WormTerritory.
			Box(root, "WormTerritory", new Vector3(0f, 2f, 0f), new Vector3(16f, 6f, 4f), true).AddComponent<WormTerritory>();
		}
		else
		{
			body.AddComponent<Renderer>();
		}
		// Only attacks starting with Spell_ get a hand. "Spell_FlySpitNormal" fails the GruntMage
		// test below and so gets the fly's spit.
		if (attack.StartsWith("Spell_"))
		{
			Spell spell = SpellHand(enemy, attack.StartsWith("Spell_GruntMage"));
			// A FrozenOrb keeps the spell's GameObject as its start spell; other kinds hold the
			// hand only as a child.
			if (enemy is FrozenOrb)
			{
				(enemy as FrozenOrb).m_startSpell = spell.gameObject;
			}
		}
		Child(root, "MapIcon", Vector3.zero).AddComponent<MinimapIcon>();
		Child(root, "AilmentParticleSpawnPoint", new Vector3(0f, 1f, 0f));
		GameObject bar = Child(root, "HealthBar", Vector3.zero);
		bar.AddComponent<EnemyHealthBar>();
		foreach (string meter in new[] { "MeterForegroundHealth", "MeterForegroundStagger", "MeterBackground" })
		{
			Child(bar, meter, Vector3.zero).AddComponent<GUITexture>().texture = Blank("GUI/" + meter);
		}
		return root;
	}

	/// <summary>A spell's projectile, flown by SpellMovement.</summary>
	static GameObject BuildBolt()
	{
		// A kinematic body with a trigger collider, so physics does not move it (SpellMovement
		// does), yet it still reports trigger contacts.
		GameObject bolt = new GameObject("EnemyBolt");
		bolt.AddComponent<BoxCollider>().isTrigger = true;
		bolt.AddComponent<Rigidbody>().isKinematic = true;
		bolt.AddComponent<SpellMovement>();
		return bolt;
	}

	/// <summary>A thrown projectile: it falls, and what it does on a hit is its type's.</summary>
	static GameObject BuildThrown(ProjectileType a_type)
	{
		// The prefab is named after the enum value. Every type gets the same WormSpit setup and
		// differs only in m_type.
		GameObject thrown = new GameObject(a_type.ToString());
		thrown.AddComponent<BoxCollider>().isTrigger = true;
		// Left non-kinematic, unlike the bolts, so the physics engine moves it.
		thrown.AddComponent<Rigidbody>();
		WormSpit spit = thrown.AddComponent<WormSpit>();
		spit.m_type = a_type;
		spit.m_spitStagger = 20;
		spit.m_explosionRadius = 4;
		spit.m_explosionPower = 10;
		spit.m_spawnAmount = 3;
		// ObjectSpawn is the fire registered in RegisterEnemies, the same for every type.
		spit.ObjectSpawn = Resources.Load("Particle/Fire") as GameObject;
		return thrown;
	}

	static GameObject BuildFire()
	{
		GameObject fire = new GameObject("Fire");
		// The fire's only part is a 5 by 2 by 4 box named Flames, centred half a unit up, which
		// carries Fire.
		Box(fire, "Flames", new Vector3(0f, 0.5f, 0f), new Vector3(5f, 2f, 4f), true).AddComponent<Fire>();
		return fire;
	}

	/// <summary>
	/// A room that fills with enemies: four spawners, each of one archetype, in a room of medium
	/// size; and two points where a pot may stand.
	/// </summary>
	static GameObject WithSpawners(GameObject a_room)
	{
		// Two ground spawners stand at x -14 and 14, height 1.1. The flying one is 8 across and 8
		// up, and the worm one is at x -6.
		a_room.AddComponent<ModuleInfo>();
		Spawner(a_room, new Vector3(-14f, 1.1f, 0f), ArchetypeSpawner.Archetype.GroundEnemySmall);
		Spawner(a_room, new Vector3(14f, 1.1f, 0f), ArchetypeSpawner.Archetype.SmallGroundOrFlying);
		Spawner(a_room, new Vector3(8f, 8f, 0f), ArchetypeSpawner.Archetype.FlyingEnemy);
		Spawner(a_room, new Vector3(-6f, 1.1f, 0f), ArchetypeSpawner.Archetype.WormEnemy);
		// Two pots, at x -4 and 4. m_possibleContainers and m_spawnChances are parallel arrays,
		// here with one entry each: the Pot prefab with 0.7.
		foreach (float x in new[] { -4f, 4f })
		{
			ContainerSpawn pot = Child(a_room, "ContainerSpawn", new Vector3(x, 1f, 0f)).AddComponent<ContainerSpawn>();
			pot.m_possibleContainers = new[] { Resources.Load("Containers/Pot") as GameObject };
			pot.m_spawnChances = new[] { 0.7f };
		}
		return a_room;
	}

	static void Spawner(GameObject a_room, Vector3 a_position, ArchetypeSpawner.Archetype a_type)
	{
		// The child is named Spawner plus the archetype's enum name, for example SpawnerWormEnemy,
		// and its spawner lists that one archetype.
		Child(a_room, "Spawner" + a_type, a_position).AddComponent<ArchetypeSpawner>().SpawnTypes = new[] { a_type };
	}

	/// <summary>
	/// A room whose fight starts when a hero walks in: three spawn points, two waves, a jump pad
	/// that is off during the fight, and where the loot and the aspect appear.
	/// </summary>
	static GameObject BuildFightRoom(FightRoom.FightRoomType a_type)
	{
		// TYPE_Hachiman gives the plain name FightRoom. Any other type drops its TYPE_ prefix, so
		// TYPE_Worms gives FightRoomWorms; Substring needs the enum name to have at least those
		// five characters.
		GameObject room = BuildRoom("FightRoom" + (a_type == FightRoom.FightRoomType.TYPE_Hachiman ? string.Empty : a_type.ToString().Substring("TYPE_".Length)), false);
		// The event box, 40 by 14 by 4 and centred 7 up, spans from the floor to 14 units.
		GameObject eventObject = Box(room, "FightRoomEvent", new Vector3(0f, 7f, 0f), new Vector3(40f, 14f, 4f), true);
		FightRoom fight = eventObject.AddComponent<FightRoom>();
		fight.m_fightRoomType = a_type;
		// These three points sit where WithSpawners puts its first three spawners, in this order:
		// left ground, air, right ground.
		fight.m_spawnPoints = new[] { Child(room, "SpawnPoint1", new Vector3(-14f, 1.1f, 0f)), Child(room, "SpawnPoint2", new Vector3(8f, 8f, 0f)), Child(room, "SpawnPoint3", new Vector3(14f, 1.1f, 0f)) };
		// Each Row belongs to the spawn point at the same index, and its entries are that point's
		// waves. For TYPE_Worms, point 1 spawns Worm then SpitWorm, the air point FlySmall then
		// Fly, and point 3 SpitWorm then Worm. The default takes Hachiman and any type not listed.
		switch (a_type)
		{
			case FightRoom.FightRoomType.TYPE_Worms:
				fight.m_EnemySpawns = new[] { Waves("Worm", "SpitWorm"), Waves("FlySmall", "Fly"), Waves("SpitWorm", "Worm") };
				break;
			case FightRoom.FightRoomType.TYPE_Flies:
				fight.m_EnemySpawns = new[] { Waves("FlySmall", "SpitFly"), Waves("Fly", "Fly"), Waves("SpitFly", "FlySmall") };
				break;
			case FightRoom.FightRoomType.TYPE_Zealots:
				fight.m_EnemySpawns = new[] { Waves("SuicideGrunt", "SuicideGruntFast"), Waves("FlySmall", "Fly"), Waves("GruntMage", "SuicideGrunt") };
				break;
			default:
				fight.m_EnemySpawns = new[] { Waves("Grunt", "Grunt"), Waves("FlySmall", "Fly"), Waves("Grunt", "SuicideGrunt") };
				break;
		}
		fight.LootSpawnPoint = Child(room, "LootSpawnPoint", new Vector3(0f, 1f, 0f));
		fight.m_aspectSpawnPoint = Child(room, "AspectSpawnPoint", new Vector3(4f, 1f, 0f)).transform;
		// The room's one jump pad, held by FightRoom in m_jumpPads.
		fight.m_jumpPads = new[] { Box(room, "JumpPad", new Vector3(-4f, 0.25f, 0f), new Vector3(2f, 0.5f, 4f), true).AddComponent<JumpPad>() };
		return room;
	}

	/// <summary>What one spawn point spawns, wave by wave.</summary>
	static Row Waves(params string[] a_enemies)
	{
		Row row = new Row();
		row.Enemies = new GameObject[a_enemies.Length];
		for (int i = 0; i < a_enemies.Length; ++i)
		{
			// Names must match column 0 of ENEMIES; a name with no registered prefab leaves null
			// in its slot.
			row.Enemies[i] = Resources.Load("Characters/Enemies/" + a_enemies[i]) as GameObject;
		}
		return row;
	}
}
