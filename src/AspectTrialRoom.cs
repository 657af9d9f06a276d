/*
 * Runs a trial for one of four aspects, chosen by m_trialType. While the trial is open, players'
 * spirits and aspects are disabled, trial music plays and a trial-specific greeting is shown.
 * Entering the trigger completes the trial: the matching aspect loot spawns, powers return,
 * m_objectsToDestroy are removed and level music resumes. Completion is the saved state, returned
 * by UnInitialize and restored by Initialize. m_normalMusicPlaying tells UnInitialize whether
 * level music still needs restoring.
 */
using UnityEngine;
using System.Collections.Generic;

public class AspectTrialRoom : RoomEvent
{
	public enum TrialType
	{
		TYPE_Invalid=0,

		TYPE_Zephyrus,
		TYPE_Loki,
		TYPE_Skadi,
		TYPE_Hermes,

		TYPE_Max
	}

	// Default properties.
	public GameObject[] m_objectsToDestroy;
	public Transform m_aspectSpawnPoint;
	public TrialType m_trialType;
	/// <summary>
	/// Becomes true when a player first enters the trigger and carries across visits through the
	/// saved data.
	/// </summary>
	private bool m_eventComplete;

	// Players!
	private List<Player> m_players;
			
	// Messages.
	private string m_greetingMessage = Localize.String("A trial awaits you.");
	private string m_brokenMessage = Localize.String("You have no business here");
	private string m_successMessage = Localize.String("Well done. Accept this gift.");
	
	// Music.
	private bool m_normalMusicPlaying;

	/////////////////////////////////////////////////////////////////////
	///
	/// INITIALIZATION
	/// 
	/////////////////////////////////////////////////////////////////////

	private void Awake()
	{
		// The Ignore Raycast layer keeps this trigger volume from catching raycasts.
		this.gameObject.layer = Layer.IgnoreRaycast;
		this.gameObject.tag = "RoomEvent";
	}

	public override void Initialize(Module a_module, bool a_previouslyVisited, object a_savedData)
	{
		base.Initialize(a_module, a_previouslyVisited, a_savedData);

		// Init the player array.
		m_players = new List<Player>();
		// Collects every Player-tagged object that has a Player component at entry. Later power
		// changes affect only this list.
		foreach(GameObject go in GameObject.FindGameObjectsWithTag("Player"))
		{
			Player player = go.GetComponent<Player>();
			if(player != null)
				m_players.Add(player);
		}

		// Restore event settings.
		if(a_savedData != null)
		{
			// Restored before the visit check so a revisit can tell a finished trial from an
			// unfinished one.
			m_eventComplete = (bool)a_savedData;
		}

		if(!a_previouslyVisited)
		{
			// The first-visit branch and the unfinished-revisit branch do the same setup, except
			// that only a first visit records the room as visited.
			switch(m_trialType)
			{
			case TrialType.TYPE_Hermes:
				PersistentManager.SetEventRoomVisited(EventType.EVENT_Hermes);
				break;
			case TrialType.TYPE_Loki:
				PersistentManager.SetEventRoomVisited(EventType.EVENT_Loki);
				break;
			case TrialType.TYPE_Skadi:
				PersistentManager.SetEventRoomVisited(EventType.EVENT_Skadi);
				break;
			case TrialType.TYPE_Zephyrus:
				PersistentManager.SetEventRoomVisited(EventType.EVENT_Zephyrus);
				break;
			}

			SoundManager.PlayBGMAudio(SoundType.SOUND_Trial, true, false);

			// RemovePlayerPowers replaces m_greetingMessage with the trial-specific text, so it
			// must run before the message is sent. With no players in the list, the generic
			// greeting remains.
			RemovePlayerPowers();
			m_gameManager.GUI.SendMessageText(m_greetingMessage, true);
		}
		else if(!m_eventComplete)
		{
			SoundManager.PlayBGMAudio(SoundType.SOUND_Trial, true, false);

			RemovePlayerPowers();
			m_gameManager.GUI.SendMessageText(m_greetingMessage, true);
		}
		else
		{
			// This room never changed the music, so UnInitialize must leave it alone.
			m_normalMusicPlaying = true;
			m_gameManager.GUI.SendMessageText(m_brokenMessage, true);
		}
	}
		
	public override object UnInitialize()
	{
		// Reset music. (assume that the music was not changed in this room.)
		if(!m_normalMusicPlaying)
		{
			// Only an unfinished trial reaches this, since completion sets the flag and restores
			// level music itself.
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
		}

		// Reset player powers.
		RestorePlayerPowers();

		// Release player memory.
		m_players.Clear();
		// The list is dropped only after RestorePlayerPowers has used it.
		m_players = null;

		return m_eventComplete;
	}
	
	private void OnTriggerEnter(Collider a_collider)
	{
		Player player = a_collider.GetComponent<Player>();

		// The transition check keeps a player arriving mid-transition from completing the trial,
		// and m_eventComplete makes the block run once.
		if(player != null && !m_eventComplete && m_gameManager.State != global::GameManager.GameState.STATE_Transitioning)
		{
			m_eventComplete = true;
			// Set because this method restores level music itself, so UnInitialize skips doing it
			// again.
			m_normalMusicPlaying = true;
			PopulateAltar();
			RestorePlayerPowers();
			m_gameManager.GUI.SendMessageText(m_successMessage, true);
			BreakShit();

			// Reset music.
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
		}
	}

	//---------------------
	// PopulateAltar
	// Muffins inbound.
	//---------------------
	private void PopulateAltar()
	{
		// Plays the sounds and the poof for every trial type, then spawns the loot matching
		// m_trialType. TYPE_Invalid and TYPE_Max spawn nothing.
		SoundManager.PlayOneShotAudioClip (SoundType.SOUND_ItemPoofIn);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);

		ParticleManager.SpawnItemPoofParticle(m_aspectSpawnPoint.position);
		switch(m_trialType)
		{
		case TrialType.TYPE_Hermes:
			LootManager.GetHermes(m_aspectSpawnPoint.position, false, false);
			break;
		case TrialType.TYPE_Loki:
			LootManager.GetLoki(m_aspectSpawnPoint.position, false, false);
			break;
		case TrialType.TYPE_Skadi:
			LootManager.GetSkadi(m_aspectSpawnPoint.position, false, false);
			break;
		case TrialType.TYPE_Zephyrus:
			LootManager.GetZephyrus(m_aspectSpawnPoint.position, false, false);
			break;
		}
	}

	//---------------------
	// RemovePlayerPowers
	// Removes player bonuses.
	//---------------------
	private void RemovePlayerPowers()
	{
		for(int i = 0; i < m_players.Count; ++i)
		{
			if(m_players[i] != null)
			{
				// Spirits are disabled for every trial type. DisableAspects is given a fresh
				// instance of the trial's own aspect.
				m_players[i].DisableSpirits();
				switch(m_trialType)
				{
				case TrialType.TYPE_Hermes:
					m_players[i].DisableAspects(new AspectOfHermes());
					m_greetingMessage = Localize.String("Trial: Hermes replaces your powers with double air dash");
					break;
				case TrialType.TYPE_Loki:
					m_players[i].DisableAspects(new AspectOfLoki());
					m_greetingMessage = Localize.String("Trial: Loki replaces your powers with longer dashes");
					break;
				case TrialType.TYPE_Skadi:
					m_players[i].DisableAspects(new AspectOfSkadi());
					m_greetingMessage = Localize.String("Trial: Skadi replaces your powers with slowfall while casting");
					break;
				case TrialType.TYPE_Zephyrus:
					m_players[i].DisableAspects(new AspectOfZephyrus());
					m_greetingMessage = Localize.String("Trial: Zephyrus replaces your powers with double jump");
					break;
				}
			}
		}
	}

	//---------------------
	// RestorePlayerPowers
	// Restores player bonuses.
	//---------------------
	private void RestorePlayerPowers()
	{
		for(int i = 0; i < m_players.Count; ++i)
		{
			if(m_players[i] != null)
			{
				// Enables aspects and then spirits on each non-null player in the list captured at
				// Initialize.
				m_players[i].EnableAspects();
				m_players[i].EnableSpirits();
			}
		}
	}

	//---------------------
	// BreakShit
	// Destroys objects in m_objectsToDestroy.
	//---------------------
	private void BreakShit()
	{
		for(int i = 0; i < m_objectsToDestroy.Length; ++i)
		{
			// Each entry must be non-null, because its position is read for the particle before
			// the object is destroyed.
			ParticleManager.SpawnHideShitParticle(m_objectsToDestroy[i].transform.position);
			Destroy(m_objectsToDestroy[i]);
		}
	}
}
