/*
 * Runs a boss room. On a first visit it picks one boss, spawns it, locks the room and may play a
 * scripted conversation before the fight; on a revisit it opens the exits at once. Initialize
 * chooses the boss, builds a separate cutscene module and starts IntroCutscene. IntroCutscene
 * waits for the game to go active, may play a Gilgamesh or Chulainn conversation, then hands the
 * boss its arena spawn points and shows the boss HUD. Update unlocks the room when the boss is
 * gone and, once the module allows leaving, either schedules the move to the cutscene module or
 * plays the win effects and calls FinishRoom.
 */
using UnityEngine;
using System.Collections;

public class PlayerBossEvent : RoomEvent 
{
	/// <summary>
	/// Present for the whole fight; FinishRoom destroys it, and on a revisit that happens straight
	/// from Initialize.
	/// </summary>
	public GameObject FinishBarrier;
	/// <summary>
	/// Only FinishRoom activates this, so it is usable only after the win or on a revisit.
	/// </summary>
	public GameObject JumpPad;
	public GameObject BossSpawnPosition;
	/// <summary>
	/// Optional: every use checks for null. Start hides it on a first visit and FinishRoom shows it
	/// again.
	/// </summary>
	public GameObject m_doorToDeactivate;

	/// <summary>
	/// Instantiated at LootSpawnPoint after the win, in the Chulainn-cutscene branch and the plain
	/// finish branch of Update, but not in the Gilgamesh branch.
	/// </summary>
	public GameObject Loot;
	public GameObject LootSpawnPoint;

	/// <summary>
	/// Their positions become the boss's dash-trail bounds: left x and bottom y come from
	/// DashTrailLeft, and right x comes from DashTrailRight.
	/// </summary>
	public Transform DashTrailLeft;
	public Transform DashTrailRight;

	/// <summary>
	/// Scene markers whose positions the Setup methods copy into Vector3 arrays. The boss gets
	/// copies, so moving these transforms after setup does not change its spawn points.
	/// </summary>
	public Transform[] ChulainnFireSpawns;
	public Transform[] GilgameshLeftRockSpawns;
	public Transform[] GilgameshRightRockSpawns;
	public Transform[] MidasRainSpawns;

	/// <summary>
	/// Spawned only on a first visit, so it stays null on a revisit. Unity's overloaded null check
	/// is true once the object is destroyed, and Update relies on that to unlock the room.
	/// </summary>
	private BossPlayer m_boss;
	/// <summary>
	/// Set by the cutscene selectors to the first player found; the dialogue coroutines animate
	/// this player.
	/// </summary>
	private Player m_cutscenePlayer;
	/// <summary>
	/// Set only on a first visit. Initialize's switch throws for anything else, so it always holds
	/// one of the seven handled bosses.
	/// </summary>
	private BossType m_currentBoss;

	private bool m_transitioningToCutscene = false;
	/// <summary>
	/// Set when Update schedules GoToCutscene. It makes Update return early so the cutscene is not
	/// scheduled twice and the room is not finished meanwhile.
	/// </summary>
	private bool m_inMovie;

	/// <summary>
	/// The room loaded after certain first wins. Initialize builds it on a first visit and
	/// GoToCutscene loads it.
	/// </summary>
	private Module m_cutsceneModule;

	/// <summary>
	/// A revisit skips boss selection and spawning and goes straight to FinishRoom. m_inMovie is
	/// reset on both paths.
	/// </summary>
	public override void Initialize(Module a_module, bool a_previouslyVisited = false, object a_savedData = null)
	{
		base.Initialize(a_module, a_previouslyVisited, a_savedData);
		m_inMovie = false;
		if(!m_previouslyVisited)
		{
			// Reads the first two entries of InvalidPlayerBosses, so that list must hold at least
			// two.
			m_currentBoss = StoryManager.GetWinterOneBoss(m_gameManager.InvalidPlayerBosses[0], 
			                                              m_gameManager.InvalidPlayerBosses[1]);
			EnemyType bossType;
			// Maps the story boss to the enemy type to spawn. Any other value throws here, so
			// later code never sees an unhandled boss.
			switch(m_currentBoss)
			{
			case BossType.BOSS_Memnon: bossType = EnemyType.ENEMY_BossPlayerMemnon; break;
			case BossType.BOSS_Theseus: bossType = EnemyType.ENEMY_BossPlayerTheseus; break;
			case BossType.BOSS_Gilgamesh: bossType = EnemyType.ENEMY_BossPlayerGilgamesh; break;
			case BossType.BOSS_Chulainn: bossType = EnemyType.ENEMY_BossPlayerChulainn; break;
			case BossType.BOSS_Ghat: bossType = EnemyType.ENEMY_BossPlayerGhat; break;
			case BossType.BOSS_Midas: bossType = EnemyType.ENEMY_BossPlayerMidas; break;
			case BossType.BOSS_Hanuman: bossType = EnemyType.ENEMY_BossPlayerHanuman; break;
			default: throw new System.Exception("Invalid Boss Type For Player Boss Event");
			}
			
			// The as-cast gives null if the spawned enemy is not a BossPlayer, and the next line
			// would then throw.
			m_boss = bossType.Spawn(BossSpawnPosition.transform.position) as BossPlayer;
			m_boss.MoveToOptimalPosition(m_boss.transform.position, Direction.DIRECTION_None);
			// Example: DashTrailLeft at (-8, 1) and DashTrailRight at (8, 3) give left -8, bottom
			// 1 and right 8; the right marker's y is ignored.
			m_boss.DashTrailLeftPosition = DashTrailLeft.position.x;
			m_boss.DashTrailBottomPosition = DashTrailLeft.position.y;
			m_boss.DashTrailRightPosition = DashTrailRight.position.x;
			
			// Counts the boss as a room enemy and forces the lock on. Update clears ForceLock only
			// once m_boss reads null.
			m_module.UpdateCurrentEnemyRoomCount(m_boss.gameObject);
			m_module.ForceLock = true;
			
			// Copies this room's seed, X, Z and level theme into the cutscene module, and takes
			// its layout from a prefab loaded from Resources. If that prefab is missing,
			// Resources.Load returns null and Prefab stays null.
			m_cutsceneModule = new Module(m_gameManager.Level);
			m_cutsceneModule.Seed = m_module.Seed;
			m_cutsceneModule.X = m_module.X;
			m_cutsceneModule.Z = m_module.Z;
			m_cutsceneModule.Theme = m_gameManager.Level.LevelTheme;
			m_cutsceneModule.Prefab = Resources.Load("Modules/CutsceneRooms/PlayerBossCutscene") as GameObject;
			
			// Started by name so Unity passes bossType as its one argument. The boss-specific
			// spawn setup and the HUD come only after any dialogue in that coroutine has ended.
			StartCoroutine("IntroCutscene", bossType);
		}
		else
		{
			// Revisit: the room opens immediately. No boss exists, and no intro coroutine runs.
			FinishRoom();
		}
	}

	/// <summary>
	/// Gives Hanuman copies of all four marker sets, reusing the Midas rain, Chulainn fire and
	/// Gilgamesh wall markers. The cast holds because IntroCutscene calls this only for the Hanuman
	/// enemy type.
	/// </summary>
	private void SetupHanuman()
	{
		Vector3[] midasRains = new Vector3[MidasRainSpawns.Length];
		for(int i = 0; i < MidasRainSpawns.Length; ++i)
		{
			midasRains[i] = MidasRainSpawns[i].position;
		}
		(m_boss as BossHanuman).MidasRainSpawns = midasRains;

		Vector3[] chulainnFire = new Vector3[ChulainnFireSpawns.Length];
		for(int i = 0; i < ChulainnFireSpawns.Length; ++i)
		{
			chulainnFire[i] = ChulainnFireSpawns[i].position;
		}
		(m_boss as BossHanuman).ChulainnFireSpawnPoints = chulainnFire;

		// Left and right rock markers fill separate arrays sized to their marker counts, so an
		// empty marker array gives an empty spawn list rather than null.
		Vector3[] gilgameshLeftFire = new Vector3[GilgameshLeftRockSpawns.Length];
		for(int i = 0; i < GilgameshLeftRockSpawns.Length; ++i)
		{
			gilgameshLeftFire[i] = GilgameshLeftRockSpawns[i].position;
		}
		Vector3[] gilgameshRightFire = new Vector3[GilgameshRightRockSpawns.Length];
		for(int i = 0; i < GilgameshRightRockSpawns.Length; ++i)
		{
			gilgameshRightFire[i] = GilgameshRightRockSpawns[i].position;
		}
		(m_boss as BossHanuman).GilgameshLeftWallSpawns = gilgameshLeftFire;
		(m_boss as BossHanuman).GilgameshRightWallSpawns = gilgameshRightFire;
	}

	/// <summary>
	/// Copies the rain markers into the Midas boss. Only the Midas case calls it, so the cast
	/// matches.
	/// </summary>
	private void SetupMidas()
	{
		Vector3[] midasRains = new Vector3[MidasRainSpawns.Length];
		for(int i = 0; i < MidasRainSpawns.Length; ++i)
		{
			midasRains[i] = MidasRainSpawns[i].position;
		}
		(m_boss as BossMidas).RainSpawns = midasRains;
	}

	/// <summary>
	/// Copies the fire markers into the Chulainn boss. Only the Chulainn case calls it, so the cast
	/// matches.
	/// </summary>
	private void SetupChulainn()
	{
		Vector3[] leftFire = new Vector3[ChulainnFireSpawns.Length];
		for(int i = 0; i < ChulainnFireSpawns.Length; ++i)
		{
			leftFire[i] = ChulainnFireSpawns[i].position;
		}
		(m_boss as BossChulainn).FireSpawnPoints = leftFire;

	}

	/// <summary>
	/// Copies the left and right rock markers into the Gilgamesh boss. Only the Gilgamesh case
	/// calls it, so the cast matches.
	/// </summary>
	private void SetupGilgamesh()
	{
		Vector3[] leftFire = new Vector3[GilgameshLeftRockSpawns.Length];
		for(int i = 0; i < GilgameshLeftRockSpawns.Length; ++i)
		{
			leftFire[i] = GilgameshLeftRockSpawns[i].position;
		}
		Vector3[] rightFire = new Vector3[GilgameshRightRockSpawns.Length];
		for(int i = 0; i < GilgameshRightRockSpawns.Length; ++i)
		{
			rightFire[i] = GilgameshRightRockSpawns[i].position;
		}
		(m_boss as BossGilgamesh).LeftWallSpawns = leftFire;
		(m_boss as BossGilgamesh).RightWallSpawns = rightFire;
	}
	
	/// <summary>
	/// Puts every object tagged Player into idle at the module's forward spawn point, facing right.
	/// It reads m_module and m_previouslyVisited, so Initialize must have set them before Unity
	/// calls Start.
	/// </summary>
	public void Start()
	{
		GameObject[] a_players = GameObject.FindGameObjectsWithTag("Player");
		// Tagged objects without a Player component are skipped. Each player is handled on its
		// own, so the reverse loop order does not change the outcome.
		for(int i = a_players.Length - 1; i >= 0; --i)
		{
			Player player = a_players[i].GetComponent<Player>();
			if(player)
			{
				player.animation.Play("idle");
				player.PlayCustomAnimation("idle");
				player.MoveToOptimalPosition(m_module.GetSpawnPosition(Direction.DIRECTION_Forward), Direction.DIRECTION_None);
				player.Forward = Character.ForwardDirection.FORWARD_Right;
			}
		}
		
		// The door is hidden only on a first visit; FinishRoom reactivates it when the room is
		// done.
		if(m_doorToDeactivate != null && !m_previouslyVisited)
		{
			m_doorToDeactivate.SetActive(false);
		}
	}

	/// <summary>
	/// Holds everything until the game state becomes Active, then switches to ActiveHUD before any
	/// dialogue. The while loop checks once per frame.
	/// </summary>
	IEnumerator IntroCutscene(EnemyType a_bossType)
	{
		while(m_gameManager.State != GameManager.GameState.STATE_Active)
		{
			yield return null;
		}
		m_gameManager.State = GameManager.GameState.STATE_ActiveHUD;
		
		// The conversation comes from story flags, not from m_currentBoss. Gilgamesh's dialogue
		// plays until the Gilgamesh player is beaten, then Chulainn's until that one is beaten,
		// and after both no dialogue plays.
		if(!StoryManager.GetDefeatedGilgameshPlayer())
		{
			yield return StartCoroutine("GilgameshCutscene");
		}
		else if(!StoryManager.GetDefeatedChulainnPlayer())
		{
			yield return StartCoroutine("ChulainnCutscene");
		}

		// One extra frame after any dialogue, before the boss setup and HUD.
		yield return null;

		// Only Midas, Chulainn, Gilgamesh and Hanuman need marker setup, and it runs before the
		// HUD appears. Memnon, Theseus and Ghat just get the HUD with their localized name.
		switch(a_bossType)
		{
		case EnemyType.ENEMY_BossPlayerMemnon:
			m_gameManager.GUI.ActivateBossHUD(Localize.String("Memnon"), m_boss);
			break;
			
		case EnemyType.ENEMY_BossPlayerTheseus:
			m_gameManager.GUI.ActivateBossHUD(Localize.String("Theseus"), m_boss);
			break;
			
		case EnemyType.ENEMY_BossPlayerMidas:
			SetupMidas();
			m_gameManager.GUI.ActivateBossHUD(Localize.String("Midas"), m_boss);
			break;
			
		case EnemyType.ENEMY_BossPlayerGhat:
			m_gameManager.GUI.ActivateBossHUD(Localize.String("Ghat"), m_boss);
			break;
			
		case EnemyType.ENEMY_BossPlayerChulainn:
			SetupChulainn();
			m_gameManager.GUI.ActivateBossHUD(Localize.String("Chulainn"), m_boss);
			break;
			
		case EnemyType.ENEMY_BossPlayerGilgamesh:
			SetupGilgamesh();
			m_gameManager.GUI.ActivateBossHUD(Localize.String("Gilgamesh"), m_boss);
			break;

		case EnemyType.ENEMY_BossPlayerHanuman:
			SetupHanuman();
			m_gameManager.GUI.ActivateBossHUD(Localize.String("Hanuman"), m_boss);
			break;

		default:
			m_gameManager.GUI.ActivateBossHUD("Your name here", m_boss);
			break;
		}
	}

	/// <summary>
	/// Scans slots below NumPlayers for the first object with a Player component, stores it in
	/// m_cutscenePlayer and plays the Gilgamesh dialogue for its type. The break after the switch
	/// ends the search at that first player.
	/// </summary>
	IEnumerator GilgameshCutscene()
	{
		if(m_gameManager.ActivePlayers != null)
		{
			for(int i = 0; i < m_gameManager.NumPlayers; ++i)
			{
				if(m_gameManager.ActivePlayers[i] != null && 
				   m_gameManager.ActivePlayers[i].GetComponent<Player>() != null)
				{
					m_cutscenePlayer = m_gameManager.ActivePlayers[i].GetComponent<Player>();
					// A player type with no case gets no dialogue. m_cutscenePlayer is still set,
					// and the search still stops.
					switch(m_gameManager.ActivePlayers[i].GetComponent<Player>().TypeOfPlayer)
					{
					case PlayerType.PLAYER_Memnon: yield return StartCoroutine("GilgameshVsMemnon"); break;
					case PlayerType.PLAYER_Theseus: yield return StartCoroutine("GilgameshVsTheseus"); break;
					case PlayerType.PLAYER_Ghat: yield return StartCoroutine("GilgameshVsGhat"); break;
					case PlayerType.PLAYER_Midas: yield return StartCoroutine("GilgameshVsMidas"); break;
					}
					break;
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Each line is sent with its speaker's icon, and WaitForText holds until the text has finished
	/// and accept is pressed before the next line.
	/// </summary>
	IEnumerator GilgameshVsMemnon()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You've made it."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// The boss animation starts together with its line, before the wait for input.
		m_boss.PlayCustomAnimation("CS1mem1_wepWaving");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Power... status... some absurd rite of passage..."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Which is it this time?"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Just a coup."), 
		                                       Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You've led this world to ruin, and I'm here to--"), 
		                                       Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I don't actually care."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	IEnumerator GilgameshVsTheseus()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You've made it."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_boss.PlayCustomAnimation("CS1mem1_wepWaving");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Power... status... some absurd rite of passage..."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Which is it this time?"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I'm looking for the source of evil in this world."), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Tell me where it is."), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// CrossFade plays the twirl and CrossFadeQueued follows it with a held pose, each over 0.1
		// seconds, so the boss stays in that pose through the next lines.
		m_boss.animation.CrossFade("CS1the1_twirl", 0.1f);
		m_boss.animation.CrossFadeQueued("CS1the1_twirlIdle", 0.1f);
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Can't you see my mustache? It was me all along!"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_boss.PlayCustomAnimation("CS1the1_evilLaugh");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Ahahahahahahaaaa!"), 
		                                       Gilgamesh.GetCharacterIcon());
		// The laugh sound starts with the line, so it plays while the text is shown.
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossAlchLaugh);
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Very amusing..."), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// The player animations use m_cutscenePlayer, which GilgameshCutscene sets before starting
		// this coroutine.
		m_cutscenePlayer.animation.CrossFade("CS1the1_brandishWep", 0.1f);
		m_cutscenePlayer.animation.CrossFadeQueued("CS1the1_brandishWepIdle", 0.1f);
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("If you won't tell me, I'll beat it out you."), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Ends the held brandish pose after the final line, without waiting for input.
		m_cutscenePlayer.PlayCustomAnimation("CS1the1_unbrandish");
	}

	IEnumerator GilgameshVsGhat()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You've made it."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_boss.PlayCustomAnimation("CS1mem1_wepWaving");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Power... status... some absurd rite of passage..."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Which is it this time?"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I'm simply looking for a legendary spell."), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Hah, oh man, I almost feel sorry for you."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Please don't antagonize me."), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Just because I'm civil, unlike every other demigod,"), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...doesn't mean I will hesitate to decimate you."), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Unlike the Theseus scene, the brandish clips play on the boss here, and the boss
		// unbrandishes at the end.
		m_boss.animation.CrossFade("CS1the1_brandishWep", 0.1f);
		m_boss.animation.CrossFadeQueued("CS1the1_brandishWepIdle", 0.1f);
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Those were fighting words right?"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I'd love it if we could just fight already."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_boss.PlayCustomAnimation("CS1the1_unbrandish");
	}

	IEnumerator GilgameshVsMidas()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You've made it."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_boss.PlayCustomAnimation("CS1mem1_wepWaving");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Power... status... some absurd rite of passage..."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Which is it this time?"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Power. Definitely power."), 
		                                       Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Oh... okay then."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	/// <summary>
	/// Same selection as GilgameshCutscene, plus a case for a Gilgamesh player. The first matching
	/// player fixes the dialogue, and other types get none.
	/// </summary>
	IEnumerator ChulainnCutscene()
	{
		if(m_gameManager.ActivePlayers != null)
		{
			for(int i = 0; i < m_gameManager.NumPlayers; ++i)
			{
				if(m_gameManager.ActivePlayers[i] != null && 
				   m_gameManager.ActivePlayers[i].GetComponent<Player>() != null)
				{
					m_cutscenePlayer = m_gameManager.ActivePlayers[i].GetComponent<Player>();
					// Cases break out of the switch only; the break after it ends the player loop.
					switch(m_gameManager.ActivePlayers[i].GetComponent<Player>().TypeOfPlayer)
					{
					case PlayerType.PLAYER_Memnon: yield return StartCoroutine("ChulainnVsMemnon"); break;
					case PlayerType.PLAYER_Gilgamesh: yield return StartCoroutine("ChulainnVsGilgamesh"); break;
					case PlayerType.PLAYER_Theseus: yield return StartCoroutine("ChulainnVsTheseus"); break;
					case PlayerType.PLAYER_Ghat: yield return StartCoroutine("ChulainnVsGhat"); break;
					case PlayerType.PLAYER_Midas: yield return StartCoroutine("ChulainnVsMidas"); break;
					}
					break;
				}
			}
		}
		yield break;
	}
	
	/// <summary>
	/// Dialogue only, with no animation calls, so both characters keep whatever clip they were
	/// playing.
	/// </summary>
	IEnumerator ChulainnVsMemnon()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Stand aside. I only seek the astral plane."), 
		                                       Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("There's no need for pointless power struggles."), 
		                                       Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I agree. However..."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...I will not stand aside."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Were you sent from the astral plane to stop me?"), 
		                                       Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I answer to no one. I am not a dog."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("For whom do you bark?"), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("That's not your concern. My motives are my own."), 
		                                       Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}
	
	IEnumerator ChulainnVsGilgamesh()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Hail"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("..."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// The player pose starts before its line and is not reset by this scene.
		m_cutscenePlayer.PlayCustomAnimation("CS2gil1_handsHips");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Not much for talk huh?"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("There's nothing for us to talk about."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Right, right..."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...clearly we have nothing in common--"), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Except the desire to cause pain."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_cutscenePlayer.animation.CrossFade("CS1the1_brandishWep", 0.1f);
		m_cutscenePlayer.animation.CrossFadeQueued("CS1the1_brandishWepIdle", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("In your case, I actually agree with you."), 
		                                       Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_cutscenePlayer.PlayCustomAnimation("CS1the1_unbrandish");
	}
	
	IEnumerator ChulainnVsTheseus()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Nice Mask"), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("..."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Tell me where to find the root of all this evil."), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Played on the boss, which is Chulainn in every ChulainnVs scene.
		m_boss.PlayCustomAnimation("CS2the1_spreadHands");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Am I not good enough for you, hero?"), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("The last person who toyed with me regretted it."), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Now tell me, or die."), 
		                                       Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Truly the words of a champion."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}
	
	IEnumerator ChulainnVsGhat()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Excuse me, do you happen to know..."), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...the whereabouts of a certain legendary spell?"), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.PlayCustomAnimation("CS2the1_spreadHands");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Apologies."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("May I instead offer you your own innards?"), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Hm..."), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...I assume you're threatening me."), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Yes."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_cutscenePlayer.PlayCustomAnimation("CS2gil1_handsHips");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("No one ever just wants to talk."), 
		                                       Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}
	
	IEnumerator ChulainnVsMidas()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("There's no way you're the being behind all this."), 
		                                       Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("So where is he?"), 
		                                       Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("That's the least of your worries."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Without a fade length, CrossFade and CrossFadeQueued use the Animation component's
		// default fade, not the 0.1 seconds used elsewhere.
		m_cutscenePlayer.animation.CrossFade("CS2mid1_crossArms");
		m_cutscenePlayer.animation.CrossFadeQueued("CS2mid1_crossArmsIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("What's that supposed to mean?"), 
		                                       Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Uncrosses without queuing an idle, so the next brandish cross-fades from wherever this
		// clip is.
		m_cutscenePlayer.animation.CrossFade("CS2mid1_uncross");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("It means you should beg for mercy while you can."), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_cutscenePlayer.animation.CrossFade("CS1the1_brandishWep", 0.1f);
		m_cutscenePlayer.animation.CrossFadeQueued("CS1the1_brandishWepIdle", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Hold your insolent tongue."), 
		                                       Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Are you going to turn me to gold?"), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Put me in your foyer alongside your family?"), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// The swing sound starts with the flourish and the line.
		m_cutscenePlayer.animation.CrossFade("CS2mid1_brandishFlourish", 0.1f);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerMeleeSwing);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("That's it."), 
		                                       Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Did I strike a nerve?"), 
		                                       Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}
	
	/// <summary>
	/// Paces one dialogue line. It waits until the message HUD reports the text fully shown, then
	/// waits for an accept press on any input.
	/// </summary>
	IEnumerator WaitForText()
	{
		while(!MessageHUD.CutSceneMessageFinished)
		{
			yield return null;
		}
		// Skips a frame after the text completes, so the accept check starts on a later frame than
		// the one where the text finished.
		yield return null;
		while(!InputManager.PressingAccept(InputType.INPUT_Any))
		{
			yield return null;
		}
		// Skips one more frame after the press, so the caller sends the next line on a later frame
		// than the press.
		yield return null;
	}

	/// <summary>
	/// Returns whatever the base class returns as saved state; this class adds nothing to it.
	/// </summary>
	public override object UnInitialize()
	{
		if(!m_previouslyVisited)
		{
		}
		return base.UnInitialize();
	}

	/// <summary>
	/// Stops at once before initialization, after FinishRoom clears m_initialized, and while a
	/// cutscene is scheduled.
	/// </summary>
	public void Update()
	{
		if(!m_initialized || m_inMovie)
		{
			return;
		}
		
		// Unity's == reports a destroyed boss as null. Testing ForceLock makes the unlock and HUD
		// removal happen only once.
		if(m_boss == null && m_module.ForceLock)
		{
			m_module.ForceLock = false;
			m_gameManager.GUI.DeactivateBossHUD();
		}
		
		// Runs at most once: every branch either sets m_inMovie or calls FinishRoom, and both make
		// Update return at its first check.
		if(m_module.RoomChangeAllowed() && !m_previouslyVisited)
		{
			// First Gilgamesh win: takes a game snapshot, plays the win sound and moves to the
			// cutscene room, with no loot dropped in this branch.
			if(m_currentBoss == BossType.BOSS_Gilgamesh && !StoryManager.GetDefeatedGilgameshPlayer())
			{
				m_gameManager.TakeSnapshot();
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
				// Delayed 0.1 seconds by Invoke. Setting m_inMovie in the same frame keeps Update
				// from scheduling it again before it fires.
				Invoke("GoToCutscene", 0.1f);
				m_inMovie = true;
			}
			else if(m_currentBoss == BossType.BOSS_Chulainn && !StoryManager.GetDefeatedChulainnPlayer())
			{
				// Example: with boss Chulainn and the Chulainn flag unset, loot drops here and the
				// cutscene room follows. With the flag already set, the final branch runs instead.
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
				ParticleManager.SpawnItemPoofParticle(LootSpawnPoint.transform.position);
				Instantiate(Loot, LootSpawnPoint.transform.position, Quaternion.identity);
				
				Invoke("GoToCutscene", 0.1f);
				m_inMovie = true;
			}
			else
			{
				// Restores the level's background music by theme; a theme not listed leaves the
				// music unchanged.
				switch(m_gameManager.Level.LevelTheme)
				{
				case LevelManager.LevelType.LEVEL_Spring: SoundManager.PlayBGMAudio(SoundType.SOUND_Spring, true, false); break;
				case LevelManager.LevelType.LEVEL_Summer: SoundManager.PlayBGMAudio(SoundType.SOUND_Summer, true, false); break;
				case LevelManager.LevelType.LEVEL_Fall: SoundManager.PlayBGMAudio(SoundType.SOUND_Fall, true, false); break;
				case LevelManager.LevelType.LEVEL_Winter: SoundManager.PlayBGMAudio(SoundType.SOUND_Winter, true, false); break;
				case LevelManager.LevelType.LEVEL_Astral: SoundManager.PlayBGMAudio(SoundType.SOUND_Astral, true, false); break;
				}
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
				ParticleManager.SpawnItemPoofParticle(LootSpawnPoint.transform.position);
				Instantiate(Loot, LootSpawnPoint.transform.position, Quaternion.identity);
				
				FinishRoom();
			}
		}
	}

	/// <summary>
	/// Loads m_cutsceneModule as a bonus room, then disables this component so Update no longer
	/// runs. Update reaches this only on a first visit, where Initialize built the module.
	/// </summary>
	private void GoToCutscene()
	{
		m_gameManager.Level.ChangeModuleToBonusRoom (m_cutsceneModule);
		enabled = false;
	}

	/// <summary>
	/// Destroys the barrier, turns on the jump pad and shows the door again. Initialize calls it on
	/// a revisit, and Update calls it after a win with no cutscene.
	/// </summary>
	private void FinishRoom()
	{
		Destroy(FinishBarrier);
		JumpPad.SetActive(true);
		// With this cleared, Update returns at its first check from now on, so the win effects
		// cannot repeat.
		m_initialized = false;
		
		if(m_doorToDeactivate != null)
		{
			m_doorToDeactivate.SetActive(true);
		}
	}
}
