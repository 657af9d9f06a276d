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
