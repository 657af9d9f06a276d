/*
 * Runs a debug test room through Unity's immediate-mode GUI. Each OnGUI pass draws arrow buttons
 * that step indices through the player, enemy and pickup prefab arrays, the enemy count and level,
 * and the theme settings. Centre buttons spawn the selected prefab at its spawn point or apply the
 * selected theme. Spawned players and enemies are registered with the GameManager found in Start,
 * so the level code sees them. A new player or pickup replaces the previous one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class BattleRoomGUI : MonoBehaviour {

	public Transform m_playerSpawnPoint;
	public Transform m_enemySpawnPoint;
	public Transform m_pickupSpawnPoint;
	public GameObject[] m_players;
	public GameObject[] m_enemies;
	public GameObject[] m_pickups;
	public GUIStyle m_playerStatStyle;
	public GUIStyle m_enemyStatStyle;
	private GameManager m_gameManager;
	private GameObject m_curPlayer;
	private int m_curPlayerNum;
	private int m_curEnemyNum;
	private int m_numEnemies;
	private int m_enemyDifficulty = 1;
	private bool m_spawnEnemies;
	private List<GameObject> m_enemyList;
	private int m_levelDifficulty = 1;
	private GameObject m_curPickup;
	private int m_curPickupNum;
	private LevelTheme m_theme;

	enum LevelTheme{
		THEME_Winter = 0,
		THEME_Spring,
		THEME_Summer,
		THEME_Fall,
		THEME_Astral,
	}

	// Use this for initialization
	void Start() {
		GameStats.InitializeStats(1);

		m_curPlayer = null;
		m_curPlayerNum = 0;
		m_curEnemyNum = 0;
		m_numEnemies = 1;
		m_spawnEnemies = false;
		m_theme = LevelTheme.THEME_Winter;

		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		if (m_gameManager == null)
		{
			Debug.LogWarning("Battle room could not find a game manager");
		}
		else
		{
			// Persistent game state is reset only when a GameManager component was found;
			// otherwise the warning is logged and the room runs without a reset.
			PersistentManager.ResetGame();
		}
	}
	
	// Update is called once per frame
	void Update() {
	
	}

	void OnGUI()
	{
		DrawSpawnPlayerButton();
		DrawPlayerStats();

		DrawSpawnEnemyButton();
		DrawEnemyStats();

		DrawSpawnPickupButton();

		DrawChangeThemeButton();
	}

	void DrawSpawnPlayerButton()
	{
		if (GUI.Button(new Rect(20, 20, 30, 40), "<"))
		{
			// Adding Length - 1 instead of subtracting 1 keeps the operand non-negative, because
			// C# % keeps the sign of a negative operand. With 4 prefabs, index 0 becomes (0 + 3) %
			// 4 = 3, wrapping to the last entry.
			m_curPlayerNum =  (m_curPlayerNum + (m_players.Length - 1)) % m_players.Length;
		}

		if (GUI.Button(new Rect(50, 20, 150, 40), "Spawn New Player\n" + m_players[m_curPlayerNum].name))
		{
			SpawnPlayer();
		}

		if (GUI.Button(new Rect(200, 20, 30, 40), ">"))
		{
			m_curPlayerNum = (m_curPlayerNum + 1) % m_players.Length;
		}
	}

	void DrawSpawnEnemyButton()
	{
		if (GUI.Button(new Rect(20, 100, 30, 20), "<"))
		{
			m_curEnemyNum =  (m_curEnemyNum + (m_enemies.Length - 1)) % m_enemies.Length;
		}
		if (GUI.Button(new Rect(20, 120, 30, 20), "<"))
		{
			// The count floors at 0 but has no upper bound. With 0, SpawnEnemy only clears the
			// module's enemy list and creates nothing.
			m_numEnemies = Mathf.Max(0, (m_numEnemies -1));
		}
		if (GUI.Button(new Rect(20, 140, 30, 20), "<"))
		{
			m_enemyDifficulty = Mathf.Max(1, (m_enemyDifficulty-1));
		}

		if (GUI.Button(new Rect(50, 80, 150, 80), "Spawn New Enemy\n" + m_enemies[m_curEnemyNum].name + "\nCount: " + m_numEnemies.ToString() + "\nLevel: " + m_enemyDifficulty.ToString()))
		{
			StartCoroutine("SpawnEnemy");
		}
		if (GUI.Button(new Rect(200, 140, 30, 20), ">"))
		{
			// Enemy level is clamped to the range 1 to 9 by this button and its matching
			// decrement.
			m_enemyDifficulty = Mathf.Min(9, (m_enemyDifficulty+1));
		}
		if (GUI.Button(new Rect(200, 120, 30, 20), ">"))
		{
			m_numEnemies++;
		}
		if (GUI.Button(new Rect(200, 100, 30, 20), ">"))
		{
			m_curEnemyNum =  (m_curEnemyNum + 1) % m_enemies.Length;
		}
	}

	void DrawSpawnPickupButton()
	{
		if (GUI.Button(new Rect(20, 180, 30, 40), "<"))
		{
			m_curPickupNum =  (m_curPickupNum + (m_pickups.Length - 1)) % m_pickups.Length;
		}

		if (GUI.Button(new Rect(50, 180, 150, 40), "Spawn New Pickup\n" + m_pickups[m_curPickupNum].name))
		{
			SpawnPickup();
		}

		if (GUI.Button(new Rect(200, 180, 30, 40), ">"))
		{
			m_curPickupNum = (m_curPickupNum + 1) % m_pickups.Length;
		}
	}

	void DrawChangeThemeButton()
	{
		if (GUI.Button(new Rect(20, 260, 30, 20), "<"))
		{
			int ltSize = Enum.GetNames(typeof(LevelTheme)).Length;
			// This relies on LevelTheme values running from 0 without gaps. With 5 names, Winter
			// (0) steps back to (0 + 4) % 5 = 4, which is Astral.
			m_theme = (LevelTheme)(((int)m_theme + (ltSize - 1)) % ltSize);
		}
		if (GUI.Button(new Rect(20, 280, 30, 20), "<"))
		{
			m_levelDifficulty = Mathf.Max(m_levelDifficulty - 1, 1);
		}
		if (GUI.Button(new Rect(20, 300, 30, 20), "<"))
		{
			m_spawnEnemies = false;
		}

		// Splitting the enum name on the underscore shows only its second part, so THEME_Winter is
		// shown as Winter.
		if (GUI.Button(new Rect(50, 240, 150, 80), "Change Theme\n" + "Theme: " + m_theme.ToString().Split('_')[1] + "\nLevel: " + m_levelDifficulty.ToString() + "\nSpawn: " + m_spawnEnemies.ToString()))
		{
			ChangeTheme();
		}

		if (GUI.Button(new Rect(200, 300, 30, 20), ">"))
		{
			m_spawnEnemies = true;
		}
		if (GUI.Button(new Rect(200, 280, 30, 20), ">"))
		{
			m_levelDifficulty = Mathf.Min(m_levelDifficulty + 1, 9);
		}
		if (GUI.Button(new Rect(200, 260, 30, 20), ">"))
		{
			int ltSize = Enum.GetNames(typeof(LevelTheme)).Length;
			m_theme = (LevelTheme)(((int)m_theme + 1) % ltSize);
		}
	}

	void SpawnPlayer()
	{
		if (m_curPlayer != null)
		{
			Destroy(m_curPlayer);
		}

		// The previous player is destroyed first, so only one spawned player exists at a time.
		m_curPlayer = Instantiate(m_players[m_curPlayerNum], 
		                      	  m_playerSpawnPoint.position, 
		                      	  Quaternion.identity
		) as GameObject;
		m_curPlayer.GetComponent<Player>().PlayerNum = 1;
		m_curPlayer.GetComponent<Player>().ControllerType = InputType.INPUT_Any;

		// The manager's player list is replaced with a one-element array holding the new player,
		// and NumPlayers is kept at 1 to match.
		m_gameManager.ActivePlayers = new GameObject[1];
		m_gameManager.ActivePlayers[0]= m_curPlayer;
		m_gameManager.NumPlayers = 1;
	}

	IEnumerator SpawnEnemy()
	{
		// The module's enemy list is cleared before spawning. Each new enemy is then counted
		// through UpdateCurrentEnemyRoomCount.
		m_gameManager.Level.CurrentModule.SetEnemyList(new List<GameObject>());
		for (int i = 0; i < m_numEnemies; ++i)
		{
			GameObject enemy = Instantiate(m_enemies[m_curEnemyNum], 
			                               m_enemySpawnPoint.position, 
			                               Quaternion.identity
			) as GameObject;
			enemy.GetComponent<Enemy>().DifficultyLevel = m_enemyDifficulty;
			m_gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount(enemy);

			// Enemies all appear at the same spawn point, 0.2 seconds apart; a count of 5 takes
			// about one second to finish.
			yield return new WaitForSeconds(0.2f);
		}
	}

	void SpawnPickup()
	{
		if (m_curPickup != null)
		{
			Destroy(m_curPickup);
		}

		// Unlike players and enemies, pickups keep the prefab's own rotation instead of
		// Quaternion.identity.
		m_curPickup = Instantiate(m_pickups[m_curPickupNum], 
		                          m_pickupSpawnPoint.position, 
		                          m_pickups[m_curPickupNum].transform.rotation
		) as GameObject;
		// AwakeFromContainer is called only when a Pickup component exists on the object or one of
		// its children.
		if (m_curPickup.GetComponentInChildren<Pickup>() != null)
		{
			m_curPickup.GetComponentInChildren<Pickup>().AwakeFromContainer();
		}
	}

	void ChangeTheme()
	{
		SeasonalEffects effect = Camera.main.GetComponent<SeasonalEffects>();
		// All seasonal effects are switched off first, so only the chosen theme's effects stay
		// active afterwards.
		effect.DisableAllEffects();

		switch(m_theme)
		{
		case LevelTheme.THEME_Astral:
			m_gameManager.Level.CurrentModule.ApplyTheme(LevelManager.LevelType.LEVEL_Astral);			
			m_gameManager.Level.LevelTheme = LevelManager.LevelType.LEVEL_Astral;
			effect.EnableAstralEffects();			
			break;
		case LevelTheme.THEME_Fall:
			m_gameManager.Level.CurrentModule.ApplyTheme(LevelManager.LevelType.LEVEL_Fall);
			m_gameManager.Level.LevelTheme = LevelManager.LevelType.LEVEL_Fall;
			effect.EnableFallEffects();			
			break;
		case LevelTheme.THEME_Spring:
			m_gameManager.Level.CurrentModule.ApplyTheme(LevelManager.LevelType.LEVEL_Spring);
			m_gameManager.Level.LevelTheme = LevelManager.LevelType.LEVEL_Spring;
			effect.EnableSpringEffects();			
			break;
		case LevelTheme.THEME_Summer:
			m_gameManager.Level.CurrentModule.ApplyTheme(LevelManager.LevelType.LEVEL_Summer);
			m_gameManager.Level.LevelTheme = LevelManager.LevelType.LEVEL_Summer;
			effect.EnableSummerEffects();			
			break;
		case LevelTheme.THEME_Winter:
			m_gameManager.Level.CurrentModule.ApplyTheme(LevelManager.LevelType.LEVEL_Winter);
			m_gameManager.Level.LevelTheme = LevelManager.LevelType.LEVEL_Winter;
			effect.EnableWinterEffects();			
			break;
		}

		// With the spawn toggle on, the level number is set before the module spawns enemies.
		// Persistent objects and event scripts are then set up, in that order.
		if (m_spawnEnemies)
		{
			m_gameManager.LevelNum = m_levelDifficulty;
			m_gameManager.Level.CurrentModule.SpawnEnemies(m_levelDifficulty);
			m_gameManager.Level.CurrentModule.SetupPersistentObjects();
			m_gameManager.Level.CurrentModule.InitializeEventScripts();
		}
	}

	void MoveToOptimalPosition(GameObject a_object, Vector3 a_spawnPosition)
	{
		if (a_object == null)
		{
			return;
		}

		// The raycast starts at the spawn height with z fixed at 0. If nothing lies below, y falls
		// back to 0; the object always ends up at z = 0.
		float x = a_spawnPosition.x;
		float y = 0;

		RaycastHit hit;
		if (Physics.Raycast(new Vector3(x, a_spawnPosition.y, 0), Vector3.down, out hit, Mathf.Infinity))
		{
			y = hit.point.y;
		}

		a_object.transform.position = new Vector3(x, y, 0);
	}

	string RandomPrefabFromFolder(string a_path)
	{
		string[] files = Directory.GetFiles(a_path, "*.prefab");
		// The integer overload of Random.Range excludes its upper bound, so the index falls
		// between 0 and files.Length - 1.
		string randomInstance = Path.GetFileNameWithoutExtension(files[UnityEngine.Random.Range(0, files.Length)]);
		return randomInstance;
	}

	void DrawPlayerStats()
	{
		// Stats are drawn only while a spawned player exists and has a Player component.
		if (m_curPlayer == null)
		{
			return;
		}
		if (m_curPlayer.GetComponent<Player>() == null)
		{
			return;
		}
		GUI.Label(new Rect(250, 20, 200, 20), "Name: " + m_curPlayer.GetComponent<Player>().CharacterName, m_playerStatStyle);
		GUI.Label(new Rect(400, 40, 200, 20), "Armored Health: " + m_curPlayer.GetComponent<Player>().CurrentArmorHealth.ToString(), m_playerStatStyle);
		GUI.Label(new Rect(250, 60, 200, 20), "Current Health: " + m_curPlayer.GetComponent<Player>().CurrentHealth.ToString(), m_playerStatStyle);
		GUI.Label(new Rect(250, 80, 200, 20), "Max Mana: " + m_curPlayer.GetComponent<Player>().MaxMana.ToString(), m_playerStatStyle);
		GUI.Label(new Rect(250, 100, 200, 20), "Current Mana: " + m_curPlayer.GetComponent<Player>().CurrentMana.ToString(), m_playerStatStyle);
		GUI.Label(new Rect(250, 120, 200, 20), "Melee Power: " + m_curPlayer.GetComponent<Player>().MeleePower.ToString(), m_playerStatStyle);
		GUI.Label(new Rect(250, 140, 200, 20), "Ranged Power: " + m_curPlayer.GetComponent<Player>().RangedPower.ToString(), m_playerStatStyle);
		GUI.Label(new Rect(250, 160, 200, 20), "Melee Speed: " + m_curPlayer.GetComponent<Player>().MeleeSpeed.ToString(), m_playerStatStyle);
		GUI.Label(new Rect(250, 180, 200, 20), "Ranged Speed: " + m_curPlayer.GetComponent<Player>().RangedSpeed.ToString(), m_playerStatStyle);
		string equippedWep;
		// When no melee weapon is equipped, the label shows None.
		if(m_curPlayer.GetComponent<Player>().EquippedMeleeWeapon != null)
			equippedWep = m_curPlayer.GetComponent<Player>().EquippedMeleeWeapon.GetWeaponName();
		else 
			equippedWep = "None";
		GUI.Label(new Rect(250, 200, 200, 20), "Melee Weapon: " + equippedWep, m_playerStatStyle);

	}

	void DrawEnemyStats()
	{

	}

	void OnDestroy()
	{
		// The spawned player is destroyed along with the room.
		Destroy(m_curPlayer);
	}

	
}
