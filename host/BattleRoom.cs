using UnityEngine;

/// <summary>
/// The battle room, a developer's scene played directly: its camera with the seasons' effects,
/// and the panel that spawns a hero, enemies and pickups and changes the season, with the
/// prefabs it offers.
/// </summary>
public static partial class Scenes
{
	/// <summary>The enemies the panel offers, by their prefabs' names.</summary>
	static readonly string[] BATTLE_ROOM_ENEMIES = { "Grunt", "ShieldGrunt", "GruntMage", "Stalker", "Brute", "Fly", "SpitFly", "MamaFly", "Worm", "SpitWorm", "SuicideGrunt", "Alchemist" };

	/// <summary>The pickups the panel offers, each whole as the game drops it.</summary>
	static readonly string[] BATTLE_ROOM_PICKUPS = { "BattleRoom/Heart", "BattleRoom/ArmorHeart", "Pickups/Influence", "Pickups/Key", "Pickups/Spirit", "Pickups/StatBoost", "Spells/Spell_Bullet" };

	static void BuildBattleRoom()
	{
		Camera camera = MainCamera(new Vector3(0f, 10f, -30f));
		camera.gameObject.AddComponent<CameraFollow>();
		SeasonalEffects effects = camera.gameObject.AddComponent<SeasonalEffects>();
		effects.m_springEffects = SeasonEffects(camera.gameObject, "Spring");
		effects.m_summerEffects = SeasonEffects(camera.gameObject, "Summer");
		effects.m_fallEffects = SeasonEffects(camera.gameObject, "Fall");
		effects.m_winterEffects = SeasonEffects(camera.gameObject, "Winter");
		effects.m_astralEffects = SeasonEffects(camera.gameObject, "Astral");
		effects.DisableAllEffects();
		effects.EnableSpringEffects();

		// A quarter heart and an armored heart, as rooms drop them.
		Engine.RegisterPrefab("BattleRoom/Heart", () => Heart("Heart", Pickup.PickupType.PICKUP_Health, HeartPiece.MAX_PLAYER_HEART / 4));
		Engine.RegisterPrefab("BattleRoom/ArmorHeart", () => Heart("ArmorHeart", Pickup.PickupType.PICKUP_Armor, ArmorHeartPiece.ARMORED_HEART_AMOUNT));

		GameObject panel = new GameObject("BattleRoomGUI");
		panel.SetActive(false);
		BattleRoomGUI gui = panel.AddComponent<BattleRoomGUI>();
		gui.m_playerSpawnPoint = Child(panel, "PlayerSpawnPoint", new Vector3(-10f, 1.1f, 0f)).transform;
		gui.m_enemySpawnPoint = Child(panel, "EnemySpawnPoint", new Vector3(10f, 1.1f, 0f)).transform;
		gui.m_pickupSpawnPoint = Child(panel, "PickupSpawnPoint", new Vector3(0f, 1.1f, 0f)).transform;
		gui.m_players = Prefabs("Characters/Players/", HEROES);
		gui.m_enemies = Prefabs("Characters/Enemies/", BATTLE_ROOM_ENEMIES);
		gui.m_pickups = Prefabs(string.Empty, BATTLE_ROOM_PICKUPS);
		gui.m_playerStatStyle = Style();
		gui.m_enemyStatStyle = Style();
		panel.SetActive(true);
	}

	static GameObject Heart(string a_name, Pickup.PickupType a_type, int a_amount)
	{
		GameObject heart = BuildPickup(a_name, a_type);
		heart.GetComponent<Pickup>().m_amount = a_amount;
		return heart;
	}

	/// <summary>A season's weather on the camera, a particle effect of its own.</summary>
	static GameObject SeasonEffects(GameObject a_camera, string a_season)
	{
		GameObject effects = Child(a_camera, a_season + "Effects", Vector3.zero);
		effects.AddComponent<ParticleSystem>();
		return effects;
	}
}
