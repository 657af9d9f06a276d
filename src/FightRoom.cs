/*
 * Runs a one-time combat room whose enemy waves and loot are driven by Unity callbacks. On a first
 * visit, Initialize records the event as visited and locks the module. On a revisit it shows a
 * message and destroys the room. When the player enters the trigger, the jump pads are disabled
 * and the entry message is shown; three seconds later TurnOn sets m_triggered, and Update then
 * spawns one wave per frame while m_module.RoomChangeTheoreticallyAllowed() holds. Once every wave
 * has spawned and that check passes again, Update unlocks the module, spawns loot and re-enables
 * the jump pads, exactly once.
 */
using System;
using UnityEngine;

public class FightRoom : RoomEvent
{
	/// <summary>
	/// These defaults apply unless Awake replaces them for the room type; TYPE_Hachiman replaces
	/// only the entry message.
	/// </summary>
	private string m_enterMessage = Localize.String("Prove your strength...");
	private string m_completeMessage = Localize.String("Hachiman is pleased."); 
	private string m_brokenMessage = Localize.String("You have no business here");
	
	// Fight room types
	public enum FightRoomType {
		TYPE_Invalid,
		TYPE_Hachiman,
		TYPE_Worms,
		TYPE_Flies,
		TYPE_Zealots,
		TYPE_Max
	}
	
	/// <summary>
	/// Paired by index with m_EnemySpawns: spawn point i uses row i. The number of waves is the
	/// length of row 0, so every row must be at least that long.
	/// </summary>
	public GameObject[]			m_spawnPoints;
	public Row[]				m_EnemySpawns;
	public GameObject[]			Loot;
	public float[]				Loot_Chances;
	public GameObject			LootSpawnPoint;
	public Transform			m_aspectSpawnPoint;
	
	private bool				m_active;
	/// <summary>
	/// Set only by TurnOn, after the entry delay.
	/// </summary>
	private bool				m_triggered;
	/// <summary>
	/// Set as soon as the player enters, so re-entering the trigger during the three-second delay
	/// cannot schedule TurnOn again.
	/// </summary>
	private bool				m_eventStarted;
	private int					m_currentEnemyIndex;
	private bool				m_spawnedLoot;
	
	// jump pads
	public JumpPad[]			m_jumpPads;
	/// <summary>
	/// Written to every pad on both enable and disable, so the pads keep this height whether or not
	/// they are active.
	/// </summary>
	public int					m_jumpPadHeight = 220;

	// type of room
	public FightRoomType		m_fightRoomType;
	/// <summary>
	/// When false, spawned enemies keep the DifficultyLevel they were instantiated with.
	/// </summary>
	public bool m_setLevel = true;
	
	// jump pads for the fight rooms
	private void EnableJumpPads() 
	{
		foreach(JumpPad jumpPad in m_jumpPads) {
			jumpPad.gameObject.SetActive(true);
			jumpPad.m_jumpHeight = m_jumpPadHeight;
		}
	}
	
	private void DisableJumpPads() 
	{
		foreach(JumpPad jumpPad in m_jumpPads) {
			jumpPad.m_jumpHeight = m_jumpPadHeight;
			jumpPad.gameObject.SetActive(false);
		}
	}
	
	private void Awake()
	{
		switch (m_fightRoomType)
		{
			case FightRoomType.TYPE_Hachiman:
				m_enterMessage = Localize.String("Prove your strength to Hachiman");
				break;		
			case FightRoomType.TYPE_Flies:
				m_enterMessage = Localize.String("You hear a loud buzzing...");
				m_completeMessage = Localize.String("The buzzing subsides");
				break;
			case FightRoomType.TYPE_Worms:
				m_enterMessage = Localize.String("The ground beneath you rumbles");
				m_completeMessage = Localize.String("The rumbling subsides");
				break;
			case FightRoomType.TYPE_Zealots:
				m_enterMessage = Localize.String("You smell gunpowder");
				m_completeMessage = Localize.String("That seems to be the last of them");
				break;
			default:
				break;
		}
	}
	
	public override void Initialize(Module a_module, bool a_previouslyVisited, object a_savedData)
	{
		base.Initialize(a_module, a_previouslyVisited, a_savedData);
		
		// A first visit locks the module; the lock stays until Update releases it after the last
		// wave.
		if(!a_previouslyVisited)
		{
			switch (m_fightRoomType)
			{
				case FightRoomType.TYPE_Flies:
					PersistentManager.SetEventRoomVisited(EventType.EVENT_Flies);
					break;
				case FightRoomType.TYPE_Hachiman:
					PersistentManager.SetEventRoomVisited(EventType.EVENT_Hachiman);
					break;
				case FightRoomType.TYPE_Worms:
					PersistentManager.SetEventRoomVisited(EventType.EVENT_Worms);
					break;
				case FightRoomType.TYPE_Zealots:
					PersistentManager.SetEventRoomVisited(EventType.EVENT_Zealots);
					break;
				default:
					break;
			}
			a_module.ForceLock = true;
		}
		else
		{
			m_gameManager.GUI.SendMessageText(m_brokenMessage, true);

			// FORCE DESTROY FIGHT ROOM
			GameObject.Destroy(this.transform.gameObject);
		}
		
		// A revisited room is inactive and disabled, so neither Update nor the trigger does
		// anything.
		m_active = !a_previouslyVisited;
		enabled = m_active;
	}
	
	protected void Update()
	{
		// Example: if row 0 holds 3 enemies, waves 0, 1 and 2 spawn on separate frames, each when
		// the module check passes; when the index reaches 3 the else branch takes over.
		if(m_triggered && 
			m_currentEnemyIndex < m_EnemySpawns[0].Enemies.Length && m_module.RoomChangeTheoreticallyAllowed())
		{
			for(int i=0; i<m_spawnPoints.Length; i++)
			{
				// A null entry leaves that spawn point empty for this wave.
				if(m_EnemySpawns[i].Enemies[m_currentEnemyIndex] != null)
				{
					GameObject player = GameObject.FindGameObjectWithTag("Player");
					
					ParticleManager.SpawnEnemyPoofParticle(m_spawnPoints[i].transform.position);
					SoundManager.PlayOneShotAudioClip(SoundType.SOUND_EnemyPoofIn);
					
					GameObject enemy;
                    enemy = Instantiate(m_EnemySpawns[i].Enemies[m_currentEnemyIndex], m_spawnPoints[i].transform.position, Quaternion.identity) as GameObject;
					
					if (m_setLevel == true)
					{
						if (m_fightRoomType == FightRoomType.TYPE_Worms)
							enemy.GetComponent<Enemy>().DifficultyLevel = 2;
						else enemy.GetComponent<Enemy>().DifficultyLevel = Mathf.Clamp(GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().LevelNum + UnityEngine.Random.Range(-2,3), 1, 9);
					}
					
					// Flies are not repositioned; every other enemy is moved to a spot near its
					// spawn point.
					if(enemy.transform.root.GetComponent<Fly>() == null && enemy.transform.root.GetComponent<SpitFly>() == null && enemy.transform.root.GetComponent<MamaFly>() == null) {
						enemy.GetComponent<Character>().MoveToOptimalPosition(m_spawnPoints[i].transform.position, Direction.DIRECTION_None);
					}
					// Turns the enemy to face the player along x.
					if(enemy.transform.root.position.x < player.transform.root.position.x) {
						enemy.GetComponent<Character>().Forward = Character.ForwardDirection.FORWARD_Right;
					} else {
						enemy.GetComponent<Character>().Forward = Character.ForwardDirection.FORWARD_Left;
					}
					// Flies and suicide grunts are given the player as their attack target
					// directly.
					if(	enemy.transform.root.GetComponent<Fly>() != null || 
						enemy.transform.root.GetComponent<SpitFly>() != null || 
						enemy.transform.root.GetComponent<MamaFly>() != null  ||
						enemy.transform.root.GetComponent<SuicideGrunt>() != null ||
						enemy.transform.root.GetComponent<MegaSuicideGrunt>() != null)
					{
						enemy.GetComponent<EnemyAI>().SetAttackTarget(player.transform.root.GetComponent<Character>());
					}
					// A Worm spawns with its mesh hidden.
					if(enemy.transform.root.GetComponent<Worm>() != null) {
						enemy.transform.root.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
					}
					
					// Registers the enemy with the module's enemy count.
					m_module.UpdateCurrentEnemyRoomCount(enemy);
				}
			}
			
			m_currentEnemyIndex++;
		}
		else if(m_currentEnemyIndex == m_EnemySpawns[0].Enemies.Length && m_module.RoomChangeTheoreticallyAllowed() && !m_spawnedLoot)
		{
			m_module.ForceLock = false;
			SpawnLoot();
			EnableJumpPads();
			m_spawnedLoot = true;
		}
	}
	
	private void TurnOn()
	{
		m_triggered = true;
		SoundManager.PlayBGMAudio(SoundType.SOUND_Trial, true, false);
	}
	
	private void SpawnLoot()
	{		
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AlchemistPoofIn);
		// Replaces the trial music started in TurnOn with the level theme's music; other themes
		// leave the trial music playing.
		switch (m_gameManager.Level.LevelTheme)
		{
			case LevelManager.LevelType.LEVEL_Spring:
				SoundManager.PlayBGMAudio(SoundType.SOUND_Spring, true, false);
				break;
			case LevelManager.LevelType.LEVEL_Summer:
				SoundManager.PlayBGMAudio(SoundType.SOUND_Summer, true, false);
				break;
			case LevelManager.LevelType.LEVEL_Fall:
				SoundManager.PlayBGMAudio(SoundType.SOUND_Fall, true, false);
				break;
			case LevelManager.LevelType.LEVEL_Winter:
				SoundManager.PlayBGMAudio(SoundType.SOUND_Winter, true, false);
				break;
			case LevelManager.LevelType.LEVEL_Astral:
				SoundManager.PlayBGMAudio(SoundType.SOUND_Astral, true, false);
				break;
		}
		
		ParticleManager.SpawnItemPoofParticle(LootSpawnPoint.transform.position);
		// Loot scales with LevelNum. Levels 1–3 give a weapon of level LevelNum+1. Levels 4–6 give
		// a max-health heart plus an armored heart two units to the left. Levels 7–8 also give a
		// spirit two units to the right. Any other level gives nothing.
		switch (m_gameManager.LevelNum)
		{
			case 1:
			case 2:
			case 3:
				LootManager.GetWeapon(m_gameManager.LevelNum+1, LootSpawnPoint.transform.position, false, false);
				break;
			case 4:
			case 5:
			case 6:
				LootManager.GetMaxHealthUpHeart(LootSpawnPoint.transform.position, false, false);
				ParticleManager.SpawnItemPoofParticle(LootSpawnPoint.transform.position + Vector3.left*2);
				LootManager.GetFullArmoredHeart(LootSpawnPoint.transform.position + Vector3.left*2, false, false);
				break;
			case 7:
			case 8:
				LootManager.GetMaxHealthUpHeart(LootSpawnPoint.transform.position, false, false);
				ParticleManager.SpawnItemPoofParticle(LootSpawnPoint.transform.position + Vector3.left*2);
				LootManager.GetFullArmoredHeart(LootSpawnPoint.transform.position + Vector3.left*2, false, false);
				ParticleManager.SpawnItemPoofParticle(LootSpawnPoint.transform.position + Vector3.right*2);
				LootManager.GetSpirit(LootSpawnPoint.transform.position + Vector3.right*2, false, false);
				break;
			default:
				break;
		}
		
		if (m_fightRoomType == FightRoomType.TYPE_Hachiman)
		{
			// The range is inclusive, so a roll of exactly 0.05 still succeeds.
			if(UnityEngine.Random.Range(0f, 1f) <= 0.05f) // 5% chance of happening
			{
				ParticleManager.SpawnItemPoofParticle(m_aspectSpawnPoint.position);
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
				LootManager.GetHachiman(m_aspectSpawnPoint.position, false, false);
			}
		}
		
		m_gameManager.GUI.SendMessageText(m_completeMessage, true);
	}
	
	protected void OnTriggerEnter(Collider a_other)
	{
		if(a_other.CompareTag("Player") && m_active && !m_triggered && !m_eventStarted)
		{
			DisableJumpPads();
			GameManager.GUI.SendMessageText(m_enterMessage, true);
			m_eventStarted = true;
			// TurnOn is called by name, so renaming that method breaks the delayed start.
			Invoke("TurnOn", 3.0f);
		}
	}
}

[Serializable]
public class Row
{
	/// <summary>
	/// Indexed by wave: Enemies[k] is what this spawn point produces in wave k.
	/// </summary>
	public GameObject[]		Enemies;
}
