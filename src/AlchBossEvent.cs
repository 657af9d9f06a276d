/*
 * Runs the alchemist boss fight. On a first visit it spawns the boss at NeutralPosition, locks the
 * room, hands the boss its scene objects and shows the boss HUD, then reveals the cauldron 0.7 s
 * later. Update waits for the boss object to be gone, then unlocks the room and lets the cauldron
 * fall. Once the module allows leaving, it plays the win sound, spawns Loot, restores the level
 * music and calls FinishRoom. A revisit skips the fight and finishes at once.
 */
using UnityEngine;

public class AlchBossEvent : RoomEvent
{
	private const string BOSS_NAME = "The Master Alchemist";

	// Components.
	public GameObject FinishBarrier;
	public GameObject JumpPad;
	public GameObject LightningPath;
	public GameObject SpikesObject;
	public GameObject[] PoisonRainZones;
	public GameObject[] PoisonRainParticles;
	public GameObject[] LabAssistantSpawns;
	public GameObject Cauldron;
	public GameObject CauldronSpoon;
	public GameObject PotSpawnPoint;
	public Transform  NeutralPosition;
	public GameObject Loot;
	public GameObject LootSpawnPoint;
	public GameObject m_doorToDeactivate;

	private BossAlchemist Boss;
	
	/////////////////////////////////////////////////////////////////////
	///
	/// INITIALIZATION
	/// 
	/////////////////////////////////////////////////////////////////////

	// Perform the event.
	public override void Initialize(Module a_module, bool a_previouslyVisited = false, object a_savedData = null)
	{
		base.Initialize(a_module, a_previouslyVisited, a_savedData);

		if(!m_previouslyVisited)
		{
			GameObject go = GameObject.Instantiate(Resources.Load("Characters/Enemies/Bosses/BossAlchemist"), NeutralPosition.position, Quaternion.identity) as GameObject;
			m_module.UpdateCurrentEnemyRoomCount(go);
            m_module.ForceLock = true; // Lock the room until enemies are dead. Note: Room lock action is occuring at roomevent initialization.

			Boss = go.GetComponent<BossAlchemist>();
			// These references are set right after instantiation. m_Cauldron is not among them and
			// is assigned only in SpawnPot.
			Boss.m_IceSpikes = SpikesObject;
			Boss.m_poisonRainZones = PoisonRainZones;
			Boss.m_poisonRainParticles = PoisonRainParticles;
			Boss.m_CauldronSpoon = CauldronSpoon;
			Boss.m_labAssistantSpawnPoints = LabAssistantSpawns;
			Boss.m_potSpawnPoint = PotSpawnPoint;


			GameManager.GUI.ActivateBossHUD(BOSS_NAME, Boss, null);
			
			// Called by name through Invoke, so renaming SpawnPot silently stops the cauldron
			// reveal.
			Invoke("SpawnPot", 0.7f);
		}
		else
		{
			FinishRoom();
		}
	}

	public void Start()
	{
		if(m_doorToDeactivate != null && !m_previouslyVisited)
		{
			// The door stays hidden during a first-visit fight, and FinishRoom shows it again.
			m_doorToDeactivate.SetActive(false);
		}
	}
	
	//---------------------
	// Update state
	//---------------------
	public void Update()
	{
		// Check if the value has been initialized before we can trully use it.
		if(!m_initialized)
		{
			return;
		}

		// Check to see if the boss has been defeated and thus we can continue normally.
        if ((null == Boss) && (true == m_module.ForceLock))
		{
            // Unity reports a destroyed boss as null. Requiring ForceLock as well means this block
            // runs only once, because it clears the lock.
            m_module.ForceLock = false; // Unlock the room when the boss is dead.
			m_gameManager.GUI.DeactivateBossHUD();

			Cauldron.animation.Stop();
			// Adding a Rigidbody lets the cauldron fall under physics once its animation stops.
			Cauldron.AddComponent<Rigidbody>();
		}
		
		// Allow the room changing and spawn loot.
		if(m_module.RoomChangeAllowed())
		{
			// This runs once, because FinishRoom disables the component and Update is no longer
			// called.
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
			ParticleManager.SpawnItemPoofParticle(LootSpawnPoint.transform.position);
			GameObject.Instantiate(Loot, LootSpawnPoint.transform.position, Quaternion.identity);

			// Only these five themes get new music; any other theme keeps the current track.
			switch(m_gameManager.Level.LevelTheme)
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

			FinishRoom();
		}
	}

	//---------------------
	// FinishRoom
	//---------------------
	private void FinishRoom()
	{
		// Shared by the revisit path and the post-fight path. Setting enabled to false is what
		// stops the loot branch from repeating.
		if(m_doorToDeactivate != null)
		{
			m_doorToDeactivate.SetActive(true);
		}

		Destroy(FinishBarrier);
		JumpPad.SetActive(true);
		enabled = false;
	}

	//---------------------
	// SpawnPot
	// Spawns the cauldron.
	//---------------------
	private void SpawnPot()
	{
		// Boss is assigned only on a first visit, which is the only path that schedules this call.
		Cauldron.SetActive(true);
		ParticleManager.SpawnEnemyPoofParticle(Cauldron.transform.position);
		Boss.m_Cauldron = Cauldron;

		Cauldron.animation.Play("CauldronWiggle");
	}
}
