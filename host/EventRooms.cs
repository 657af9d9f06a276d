using UnityEngine;

/// <summary>
/// The event rooms the level builder places and the resurrection altar, with only the objects and
/// values their scripts read.
/// </summary>
public static partial class Scenes
{
	static void RegisterEventRooms()
	{
		Engine.RegisterPrefab("Modules/AgniRoom", BuildAgniRoom);
		Engine.RegisterPrefab("Modules/BalorRoom", BuildBalorRoom);
		foreach (AspectTrialRoom.TrialType trial in new[] { AspectTrialRoom.TrialType.TYPE_Hermes, AspectTrialRoom.TrialType.TYPE_Loki, AspectTrialRoom.TrialType.TYPE_Skadi, AspectTrialRoom.TrialType.TYPE_Zephyrus })
		{
			AspectTrialRoom.TrialType type = trial;
			Engine.RegisterPrefab("Modules/Trial" + type.ToString().Substring("TYPE_".Length), () => BuildTrialRoom(type));
		}
		Engine.RegisterPrefab("Altars/ResurrectionAltar", BuildResurrectionAltar);
		Engine.RegisterPrefab("Modules/AlchemistRoom", BuildAlchemistRoom);
		Engine.RegisterPrefab("Characters/Enemies/Bosses/BossAlchemist", BuildBossAlchemist);
	}

	/// <summary>Agni's altar right of the middle of the room.</summary>
	static GameObject BuildAgniRoom()
	{
		GameObject room = BuildRoom("AgniRoom", false);
		AgniRoom agni = Child(room, "AgniRoomEvent", Vector3.zero).AddComponent<AgniRoom>();
		GameObject altar = Box(room, "AgniAltar", new Vector3(4f, 1.5f, 0f), new Vector3(2f, 3f, 4f), true);
		altar.AddComponent<Renderer>();
		agni.m_altar = altar.AddComponent<AgniAltar>();
		// The room's script shows the altar while it is whole.
		altar.SetActive(false);
		return room;
	}

	/// <summary>Balor's eye over the room, hidden until the onslaught, with its contact zone.</summary>
	static GameObject BuildBalorRoom()
	{
		GameObject room = BuildRoom("BalorRoom", false);
		BalorRoom balor = Child(room, "BalorRoomEvent", Vector3.zero).AddComponent<BalorRoom>();
		GameObject eye = Child(room, "BalorEye", new Vector3(0f, 11f, 0f));
		eye.SetActive(false);
		eye.AddComponent<Renderer>();
		eye.AddComponent<Animation>();
		eye.AddComponent<BoxCollider>().enabled = false;
		BalorEventEye eventEye = eye.AddComponent<BalorEventEye>();
		eventEye.m_balorSpell = Resources.Load("CustomSpells/Spell_Astral") as GameObject;
		eventEye.m_eyeCollisionDamageZone = Box(eye, "EyeDamageZone", Vector3.zero, new Vector3(3f, 3f, 4f), true).AddComponent<DamageZone>();
		balor.m_eye = eventEye;
		balor.m_normalLootSpawn = Child(room, "LootSpawn", new Vector3(0f, 1f, 0f)).transform;
		balor.m_aspectSpawn = Child(room, "AspectSpawn", new Vector3(4f, 1f, 0f)).transform;
		return room;
	}

	/// <summary>
	/// A trial: its goal a trigger high on the right, to jump into, the barrier that breaks when it
	/// is reached, and where the god's aspect appears.
	/// </summary>
	static GameObject BuildTrialRoom(AspectTrialRoom.TrialType a_type)
	{
		GameObject room = BuildRoom("Trial" + a_type.ToString().Substring("TYPE_".Length), false);
		GameObject goal = Box(room, "TrialGoal", new Vector3(16f, 6f, 0f), new Vector3(4f, 3f, 4f), true);
		AspectTrialRoom trial = goal.AddComponent<AspectTrialRoom>();
		trial.m_trialType = a_type;
		trial.m_objectsToDestroy = new[] { Child(room, "TrialBarrier", new Vector3(12f, 3f, 0f)) };
		trial.m_objectsToDestroy[0].AddComponent<Renderer>();
		trial.m_aspectSpawnPoint = Child(room, "AspectSpawn", new Vector3(10f, 1f, 0f)).transform;
		return room;
	}

	/// <summary>
	/// The Master Alchemist's lab, a level's exit room: his hazards, the cauldron, the barrier and
	/// jump pad of its way on, and the reward he leaves.
	/// </summary>
	static GameObject BuildAlchemistRoom()
	{
		GameObject room = BuildRoom("AlchemistRoom", true);
		AlchBossEvent lab = Child(room, "AlchBossEvent", Vector3.zero).AddComponent<AlchBossEvent>();
		lab.FinishBarrier = Child(room, "FinishBarrier", new Vector3(12f, 1.5f, 0f));
		lab.JumpPad = HiddenJumpPad(room);
		lab.LightningPath = Child(room, "LightningPath", new Vector3(0f, 12f, 0f));
		lab.SpikesObject = Box(room, "IceSpikes", new Vector3(0f, 1f, 0f), new Vector3(40f, 2f, 4f), true);
		lab.SpikesObject.SetActive(false);
		lab.PoisonRainZones = new[] { Box(room, "PoisonRainLeft", new Vector3(-10f, 5f, 0f), new Vector3(16f, 10f, 4f), true), Box(room, "PoisonRainRight", new Vector3(10f, 5f, 0f), new Vector3(16f, 10f, 4f), true) };
		lab.PoisonRainParticles = new[] { Child(room, "PoisonRainLeftParticles", new Vector3(-10f, 10f, 0f)), Child(room, "PoisonRainRightParticles", new Vector3(10f, 10f, 0f)) };
		foreach (GameObject hazard in lab.PoisonRainZones)
		{
			hazard.SetActive(false);
		}
		foreach (GameObject look in lab.PoisonRainParticles)
		{
			look.AddComponent<ParticleSystem>();
			look.SetActive(false);
		}
		lab.LabAssistantSpawns = new[] { Child(room, "LabDoorLeft", new Vector3(-16f, 1.1f, 0f)), Child(room, "LabDoorRight", new Vector3(16f, 1.1f, 0f)) };
		lab.Cauldron = Child(room, "Cauldron", new Vector3(6f, 1f, 0f));
		lab.Cauldron.AddComponent<Renderer>();
		lab.Cauldron.AddComponent<Animation>();
		lab.Cauldron.AddComponent<BoxCollider>();
		lab.Cauldron.SetActive(false);
		lab.CauldronSpoon = Child(lab.Cauldron, "CauldronSpoon", new Vector3(0f, 1f, 0f));
		lab.PotSpawnPoint = Child(room, "PotSpawnPoint", new Vector3(6f, 3f, 0f));
		lab.NeutralPosition = Child(room, "NeutralPosition", new Vector3(10f, 1.1f, 0f)).transform;
		lab.Loot = Resources.Load("Weapons/TierII/" + Weapon.WeaponType.TYPE_Gada) as GameObject;
		lab.LootSpawnPoint = Child(room, "LootSpawnPoint", new Vector3(0f, 1f, 0f));
		return room;
	}

	/// <summary>A boss room's jump pad, hidden until the boss falls.</summary>
	static GameObject HiddenJumpPad(GameObject a_room)
	{
		GameObject pad = Box(a_room, "JumpPad", new Vector3(-4f, 0.25f, 0f), new Vector3(2f, 0.5f, 4f), true);
		pad.AddComponent<JumpPad>();
		pad.SetActive(false);
		return pad;
	}

	/// <summary>The Master Alchemist: he stays in his lab and throws bombs.</summary>
	static GameObject BuildBossAlchemist()
	{
		GameObject boss = new GameObject("BossAlchemist");
		boss.tag = "Enemy";
		boss.AddComponent<CharacterController>();
		boss.AddComponent<Renderer>();
		BossAlchemist alchemist = boss.AddComponent<BossAlchemist>();
		alchemist.m_enemyType = EnemyType.ENEMY_BossAlchemist;
		alchemist.m_baseHealth = 2000;
		alchemist.m_attackDamage = 100;
		alchemist.m_attackRange = 30f;
		alchemist.m_throwsProjectile = true;
		alchemist.m_projectileType = ProjectileType.PROJECTILE_BruteBomb;
		Child(boss, "MapIcon", Vector3.zero).AddComponent<MinimapIcon>();
		return boss;
	}

	static GameObject BuildResurrectionAltar()
	{
		GameObject altar = new GameObject("ResurrectionAltar");
		altar.AddComponent<Renderer>();
		BoxCollider collider = altar.AddComponent<BoxCollider>();
		collider.size = new Vector3(2f, 3f, 4f);
		collider.isTrigger = true;
		altar.layer = Layer.InteractiveObjects;
		altar.AddComponent<ResurrectionAltar>();
		return altar;
	}
}
