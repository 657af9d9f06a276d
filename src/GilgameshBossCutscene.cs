/*
 * Plays the scripted scene that follows the boss fight in this room, then moves the game on.
 * Initialize finds player 1 and player 2. It keeps either the Gilgamesh or the Chulainn object
 * active, based on the StoryManager defeated-Gilgamesh flag, and sets m_initialized. The next
 * Update freezes player 1, hides player 2, locks the game state and starts DoCutscene once.
 * DoCutscene picks a dialogue coroutine by player 1's type. Each dialogue alternates GUI messages
 * with WaitForText, starts StartStoryBeacon partway through, and yields on BeaconFlyAway near its
 * end. Afterwards DoCutscene records story progress, unlocks the game state and leaves the room.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A RoomEvent that drives the cutscene. It uses m_initialized, m_module and m_gameManager, which
/// this class never declares, together with its own fields.
/// </summary>
public class GilgameshBossCutscene : RoomEvent
{	
	/// <summary>
	/// Scene object for the first boss. Initialize deactivates it once Gilgamesh has been recorded
	/// as defeated.
	/// </summary>
	public GameObject	m_Gilgamesh;
	/// <summary>
	/// Scene object for the second boss. It stays active only when the defeated-Gilgamesh flag is
	/// already set.
	/// </summary>
	public GameObject	m_Chulainn;
	
	/// <summary>
	/// Player with PlayerNum 1, found by tag in Initialize. Every coroutine and Update use it
	/// without a null check, so a player 1 must exist when the event initializes.
	/// </summary>
	private Player	m_Player1;
	/// <summary>
	/// Player with PlayerNum 2, or null in single-player. Update hides it for the cutscene, and
	/// only the Chulainn branch of DoCutscene reactivates it.
	/// </summary>
	private Player	m_Player2;
	
	/// <summary>
	/// Character component of whichever boss Initialize left active. All boss animations, the
	/// beacon position and the fly-away movement go through it.
	/// </summary>
	private Character		m_boss;
	/// <summary>
	/// Pillar effect spawned by StartStoryBeacon and moved again by BeaconFlyAway. BeaconFlyAway
	/// dereferences it, so StartStoryBeacon must have been started first, which every dialogue
	/// coroutine does.
	/// </summary>
	private GameObject		m_pillarParticle;

	/// <summary>
	/// Unity calls Start once, before the first Update. If Initialize has already run by then,
	/// player 1 is placed at the forward spawn point and set idle before Update freezes them.
	/// </summary>
	public void Start()
	{
		if( m_initialized ) {
			m_Player1.MoveToOptimalPosition(m_module.GetSpawnPosition(Direction.DIRECTION_Forward), Direction.DIRECTION_None);
			m_Player1.GetComponent<Player>().StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
		}
	}

	/// <summary>
	/// Base initialization runs first, so inherited state such as m_module is set before the
	/// players and boss are chosen.
	/// </summary>
	public override void Initialize(Module a_module, bool a_previouslyVisited = false, object a_savedData = null)
	{
		base.Initialize(a_module, a_previouslyVisited, a_savedData);
		
		// Both references are cleared first, so a player that is not found stays null instead of
		// keeping a stale reference from an earlier room.
		m_Player1 = m_Player2 = null;
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		// The loop walks backwards. If two tagged objects report the same PlayerNum, the one with
		// the lower array index is assigned last and wins.
		for (int i = players.Length - 1; i >= 0; --i)
		{
			Player player = players[i].GetComponent<Player>();
			// Objects tagged "Player" that carry no Player component are skipped.
			if( player ) {
				if( player.PlayerNum == 1 ) {
					m_Player1 = player;
				}
				else if( player.PlayerNum == 2 ) {
					m_Player2 = player;
				}
			}
		}
		// Flag not set: the first encounter, so Gilgamesh is the boss. Flag set: Chulainn is the
		// boss. The unused boss object is deactivated so only one appears. DoCutscene reads the
		// same flag, so its branch matches this choice.
		if( !StoryManager.GetDefeatedGilgameshPlayer() ) {
			m_boss = m_Gilgamesh.GetComponent<Character>();
			m_Chulainn.SetActive(false);
		}
		else {
			m_boss = m_Chulainn.GetComponent<Character>();
			m_Gilgamesh.SetActive(false);
		}
		// Acts as a one-shot trigger, read by Start and by the next Update.
		m_initialized = true;
	}

	/// <summary>
	/// Does its work only on the first frame after Initialize. Clearing m_initialized at the end
	/// keeps the cutscene from starting twice.
	/// </summary>
	public void Update()
	{
		if( m_initialized ) {
			// Puts the game in the HUD state and sets the lock flag. Both are restored by
			// DoCutscene once the dialogue ends.
			m_gameManager.State = GameManager.GameState.STATE_ActiveHUD;
			m_gameManager.GameStateIsLocked = true;
			if( m_Player2 != null ) {
				// Player 2 is hidden so only player 1 takes part in the scene.
				m_Player2.gameObject.SetActive(false);
			}
			// Player 1 is forced idle, faces right and has all movement input and force zeroed, so
			// they do not keep walking from momentum left over from the fight.
			m_Player1.GetComponent<Character>().StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
			m_Player1.GetComponent<Character>().Forward = Character.ForwardDirection.FORWARD_Right;
			m_Player1.GetComponent<Movement>().MoveDirection = Vector3.zero;
			m_Player1.GetComponent<Movement>().ForwardInput = 0;
			m_Player1.GetComponent<Movement>().ForwardForce = 0;
			// The coroutine is started by its name string, so renaming DoCutscene, or any
			// coroutine started by name below, breaks the call silently.
			StartCoroutine("DoCutscene");
			m_initialized = false;
		}
	}

	/// <summary>
	/// Chooses and runs the dialogue for the current boss and player 1's character, then updates
	/// story state and changes room.
	/// </summary>
	IEnumerator DoCutscene()
	{
		// A short pause of 0.25 s before the dialogue begins.
		yield return new WaitForSeconds(0.25f);

		if( !StoryManager.GetDefeatedGilgameshPlayer() ) {
			// The first-encounter switch has no Gilgamesh case. For that type, or any unlisted
			// type, no dialogue plays and execution goes straight on to the bookkeeping below.
			switch(m_Player1.TypeOfPlayer)
			{
			case PlayerType.PLAYER_Memnon:
				yield return StartCoroutine("GilgameshVsMemnon");
				break;
			case PlayerType.PLAYER_Theseus:
				yield return StartCoroutine("GilgameshVsTheseus");
				break;
			case PlayerType.PLAYER_Ghat:
				yield return StartCoroutine("GilgameshVsGhat");
				break;
			case PlayerType.PLAYER_Midas:
				yield return StartCoroutine("GilgameshVsMidas");
				break;
			}
			// Recorded only after the dialogue finishes. The next Initialize in this room will
			// then choose Chulainn.
			StoryManager.SetDefeatedGilgameshPlayer();
			// The lock is released before the state is set, since the state has to change from
			// STATE_ActiveHUD back to STATE_Active.
			m_gameManager.GameStateIsLocked = false;
			m_gameManager.State = GameManager.GameState.STATE_Active;
			// The first encounter ends by triggering a victory level change.
			m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_Victory);
		}
		else
		{
			// The rematch switch also covers Gilgamesh as the player character, with its own
			// dialogue.
			switch(m_Player1.TypeOfPlayer)
			{
			case PlayerType.PLAYER_Memnon:
				yield return StartCoroutine("ChulainnVsMemnon");
				break;
			case PlayerType.PLAYER_Gilgamesh:
				yield return StartCoroutine("ChulainnVsGilgamesh");
				break;
			case PlayerType.PLAYER_Theseus:
				yield return StartCoroutine("ChulainnVsTheseus");
				break;
			case PlayerType.PLAYER_Ghat:
				yield return StartCoroutine("ChulainnVsGhat");
				break;
			case PlayerType.PLAYER_Midas:
				yield return StartCoroutine("ChulainnVsMidas");
				break;
			}
			// Marks the second boss as beaten, then brings player 2 back before play resumes.
			StoryManager.SetDefeatedChulainnPlayer();
			// Player 2 is restored only when present, mirroring the null check in Update.
			if( m_Player2 != null ) {
				m_Player2.gameObject.SetActive(true);
			}
			m_gameManager.GameStateIsLocked = false;
			m_gameManager.State = GameManager.GameState.STATE_Active;
			// The rematch ends by sending the player to the special return room instead of
			// changing level.
			m_gameManager.Level.ChangeModuleToSpecialRoom(LevelManager.SpecialRooms.SPECIALROOM_Return, Direction.DIRECTION_Forward);
		}
	}
	
	/// <summary>
	/// First-encounter dialogue for Memnon. The boss lies felled, player 1 walks up, then lines
	/// alternate between the two speakers. The beacon descends during the talk and the boss flies
	/// off at the end.
	/// </summary>
	IEnumerator GilgameshVsMemnon()
	{
		// PositiveInfinity as the duration holds the felled pose until the boss animation is
		// replaced at the get-up step below.
		m_boss.PlayCustomAnimation("CS1mem2_felled", float.PositiveInfinity, false);
		m_Player1.animation.Play("CS1mem2_walkUpTo");
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		// The wait uses the walk-up clip's own length, so the first line appears when the walk
		// ends. Changing the clip changes this delay automatically.
		yield return new WaitForSeconds(m_Player1.animation["CS1mem2_walkUpTo"].length);

		m_gameManager.GUI.SendMovieMessageText(Localize.String("And in the end, only more futility."), Gilgamesh.GetCharacterIcon());
		// WaitForText is yielded after every line, so each message needs the text to finish and a
		// press of accept before the next one is sent.
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Explain yourself."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("This world's discord is not my doing."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Someone has sealed themselves in the astral plane."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Player reaction animation with a sigh at volume 0.3. PlayQueued returns player 1 to the
		// moved idle pose once the reaction clip ends.
		m_Player1.animation.CrossFade("CS1mem2_ugh");
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_Sigh, 0.3f );
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Ugh, the astral plane."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("I know, right?"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I only came here looking for this weapon,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...fabled to... well, it doesn't matter."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("The \"ruler\" I slew here didn't have it."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I've considered finding a way into the astral,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...but I was busy denying uppity heroes like you--"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Blend times are in seconds: 0.1 s into the sword point, then 0.4 s back to idle on the
		// next line.
		m_Player1.animation.CrossFade("CS1mem2_pointSword", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Hey."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_Player1.animation.CrossFade("CS1mem2_movedIdle", 0.4f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Sorry."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Anyway, it's your problem now."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Started without yield, so the beacon keeps descending while the following lines play. It
		// must start here, before BeaconFlyAway needs m_pillarParticle.
		StartCoroutine("StartStoryBeacon");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("What?"), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// The boss gets up with a 0.1 s blend and then settles into the hurt idle, replacing the
		// held felled pose.
		m_boss.animation.CrossFade("CS1mem2_getUp", 0.1f);
		m_boss.animation.CrossFadeQueued("CS1mem2_hurtIdle", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You dethroned me."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("So now you get to figure it out..."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("...this is your mess now."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Thanks, you've been beyond useless."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("May the mortal plane teach you some humility."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("I hope that's your way of saying,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Find your weapon and knock me off my high horse."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Not even close."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Long live the king."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Yielded, so DoCutscene does not record progress or change level until the fly-away
		// timeline has finished.
		yield return StartCoroutine("BeaconFlyAway");

	}

	/// <summary>
	/// Theseus version of the first encounter. It uses the same opening, beacon start, get-up and
	/// fly-away steps as the Memnon one, with different lines.
	/// </summary>
	IEnumerator GilgameshVsTheseus()
	{
		m_boss.PlayCustomAnimation("CS1mem2_felled", float.PositiveInfinity, false);
		m_Player1.animation.Play("CS1mem2_walkUpTo");
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		yield return new WaitForSeconds(m_Player1.animation["CS1mem2_walkUpTo"].length);
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("And in the end, only more futility."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Explain yourself."), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Someone has sealed themselves in the astral plane."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_Player1.animation.CrossFade("CS1mem2_ugh");
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_Sigh, 0.3f );
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Ugh, the astral plane."), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I know, right?"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I only came here looking for this weapon,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...fabled to... well, it doesn't matter."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("The \"ruler\" I slew here didn't have it."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I've considered finding a way into the astral,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...but everyone keeps coming here,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("swinging their righteousness around,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...hoping to chance upon glory."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("It seems to be working for me."), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Starts the beacon descent concurrently, as in the other dialogues.
		StartCoroutine("StartStoryBeacon");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Don't expect it to work forever."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.CrossFade("CS1mem2_getUp", 0.1f);
		m_boss.animation.CrossFadeQueued("CS1mem2_hurtIdle", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Anyway, thanks for taking these problems for me."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("What do you mean?"), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You're stuck in this limbo now,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...guarding the way forward,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...unable to continue yourself."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("So... astral?"), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Good luck champ."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		yield return StartCoroutine("BeaconFlyAway");

	}

	/// <summary>
	/// Ghat version of the first encounter, with the same structure as the Memnon dialogue and a
	/// shorter exchange.
	/// </summary>
	IEnumerator GilgameshVsGhat()
	{
		m_boss.PlayCustomAnimation("CS1mem2_felled", float.PositiveInfinity, false);
		m_Player1.animation.Play("CS1mem2_walkUpTo");
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		yield return new WaitForSeconds(m_Player1.animation["CS1mem2_walkUpTo"].length);
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("And in the end, only more futility."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Oh?"), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Someone has sealed themselves in the astral plane."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_Player1.animation.CrossFade("CS1mem2_ugh");
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_Sigh, 0.3f );
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I despise the astral plane."), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I know, right?"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I only came here looking for this weapon,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...fabled to... well, it doesn't matter."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("The \"ruler\" I slew here didn't have it."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I was considering finding a way into the astral,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...but I was fighting you fools this entire time."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Starts the beacon descent concurrently, as in the other dialogues.
		StartCoroutine("StartStoryBeacon");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Graceful in defeat I see."), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.CrossFade("CS1mem2_getUp", 0.1f);
		m_boss.animation.CrossFadeQueued("CS1mem2_hurtIdle", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Yeah whatever, now you get to figure it out."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I don't want inherited mistakes, only the spell."), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Join the club"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		yield return StartCoroutine("BeaconFlyAway");

	}

	/// <summary>
	/// Midas version of the first encounter. It has extra opening lines before the shared lines,
	/// with the same beacon and fly-away steps.
	/// </summary>
	IEnumerator GilgameshVsMidas()
	{
		m_boss.PlayCustomAnimation("CS1mem2_felled", float.PositiveInfinity, false);
		m_Player1.animation.Play("CS1mem2_walkUpTo");
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		yield return new WaitForSeconds(m_Player1.animation["CS1mem2_walkUpTo"].length);
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("And in the end, only more futility."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Shut it. Tell me how to harness a god's power,"), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...as you've clearly tried yourself, in vain."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Sorry, but your power is in another castle."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("What?"), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I mean this world's discord is not my doing."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Someone has sealed themselves in the astral plane."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_Player1.animation.CrossFade("CS1mem2_ugh");
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_Sigh, 0.3f );
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Ugh, the astral plane."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I know, right?"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I only came here looking for this weapon,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...fabled to... well, it doesn't matter."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("The \"ruler\" I slew here didn't have it."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I was considering finding a way into the astral,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...but everyone was trying to usurp me for power,"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...or status..."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...or you get it."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("We are an ambitious people, don't deny it."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		// Starts the beacon descent concurrently, as in the other dialogues.
		StartCoroutine("StartStoryBeacon");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Stop whining, infant, and give me my power."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.CrossFade("CS1mem2_getUp", 0.1f);
		m_boss.animation.CrossFadeQueued("CS1mem2_hurtIdle", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Seek it in astral. I'm done with this."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You're detestable. Don't think yourself better..."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...just because you don't care."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Don't knock it 'til you try it."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		yield return StartCoroutine("BeaconFlyAway");
		
	}

	/// <summary>
	/// Rematch dialogue for Memnon. Chulainn drops to a sitting pose and talks from there, gestures
	/// with fist animations, then rises and flies off.
	/// </summary>
	IEnumerator ChulainnVsMemnon()
	{
		m_boss.animation.Play("CS2mem1_felledToSit");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		// A fixed 1.5 s wait, not tied to the length of the felled-to-sit clip.
		yield return new WaitForSeconds(1.5f);

		m_gameManager.GUI.SendMovieMessageText(Localize.String("This isn't over. I'll catch up with you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...then you'll truly know pain."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Each gesture is queued back to the sitting idle, so the boss returns to the loop when
		// the clip ends.
		m_boss.animation.Play("CS2mem2_clenchFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Defeat only steels my resolve."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("You'll have to find me in the astral realm then."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Started without yield, so the beacon descends while Chulainn keeps talking.
		StartCoroutine("StartStoryBeacon");
		m_boss.animation.Play("CS2mem2_swingFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba will crush you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and I'll find you soon after."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba?"), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Heheheh... you'll see."), Chulainn.GetCharacterIcon());
		// The laugh sound plays right after this line is sent, before WaitForText starts, so it is
		// heard while the text appears.
		Laughing();
		yield return StartCoroutine("WaitForText");

		// The ascend clip runs for its full length before BeaconFlyAway takes over the boss
		// animation and position.
		m_boss.animation.CrossFade("CS2mem1_sitToAscend", 0.1f);
		yield return new WaitForSeconds (m_boss.animation["CS2mem1_sitToAscend"].length);
		yield return StartCoroutine("BeaconFlyAway");
	}
		
	/// <summary>
	/// Rematch dialogue when player 1 plays Gilgamesh. It follows the Memnon rematch structure and
	/// adds a player-side animation and extra lines.
	/// </summary>
	IEnumerator ChulainnVsGilgamesh()
	{
		m_boss.animation.Play("CS2mem1_felledToSit");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		yield return new WaitForSeconds(1.5f);

		m_gameManager.GUI.SendMovieMessageText(Localize.String("This isn't over. I'll catch up with you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...then you'll truly know pain."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.Play("CS2mem2_clenchFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Defeat only steels my resolve."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Oh, so now you feel like talking."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Starts the beacon descent concurrently, as in the other dialogues.
		StartCoroutine("StartStoryBeacon");
		m_boss.animation.Play("CS2mem2_swingFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba will crush you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and I'll find you soon after."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// A duration of 0 is passed, unlike the PositiveInfinity hold used for the felled boss.
		m_Player1.PlayCustomAnimation("CS2gil2_rubChin", 0, false);
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_MenuGhatGrunt );
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba? I think I can handle him..."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...I've done it before."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("So you're Gilgamesh."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("You're smarter than you look..."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("...but you're just another obstacle underfoot."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I will force those words down your arrogant throat."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Looking forward to it."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// The boss rises and flies off after the last line, as in the other rematches.
		m_boss.animation.CrossFade("CS2mem1_sitToAscend", 0.1f);
		yield return new WaitForSeconds (m_boss.animation["CS2mem1_sitToAscend"].length);
		yield return StartCoroutine("BeaconFlyAway");
	}
	
	/// <summary>
	/// Theseus rematch. It uses the same sit, gesture, beacon and ascend sequence as the Memnon
	/// rematch.
	/// </summary>
	IEnumerator ChulainnVsTheseus()
	{
		m_boss.animation.Play("CS2mem1_felledToSit");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		yield return new WaitForSeconds(1.5f);

		m_gameManager.GUI.SendMovieMessageText(Localize.String("This isn't over. I'll catch up with you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...then you'll truly know pain."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.Play("CS2mem2_clenchFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Defeat only steels my resolve."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Get in line."), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Starts the beacon descent concurrently, as in the other dialogues.
		StartCoroutine("StartStoryBeacon");
		m_boss.animation.Play("CS2mem2_swingFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba will crush you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and I'll find you soon after."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba? That beast roams this world?"), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("He guards the astral realm."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...but he should be easy for a hero like you."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.CrossFade("CS2mem1_sitToAscend", 0.1f);
		yield return new WaitForSeconds (m_boss.animation["CS2mem1_sitToAscend"].length);
		yield return StartCoroutine("BeaconFlyAway");
	}

	/// <summary>
	/// Ghat rematch. It uses the same sit, gesture, beacon and ascend sequence as the Memnon
	/// rematch.
	/// </summary>
	IEnumerator ChulainnVsGhat()
	{
		m_boss.animation.Play("CS2mem1_felledToSit");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		yield return new WaitForSeconds(1.5f);

		m_gameManager.GUI.SendMovieMessageText(Localize.String("This isn't over. I'll catch up with you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...then you'll truly know pain."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.Play("CS2mem2_clenchFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Defeat only steels my resolve."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("I wonder what horror has perverted your psyche?"), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		// Starts the beacon descent concurrently, as in the other dialogues.
		StartCoroutine("StartStoryBeacon");
		m_boss.animation.Play("CS2mem2_swingFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba will crush you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and I'll find you soon after."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("I suppose time shall tell."), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.CrossFade("CS2mem1_sitToAscend", 0.1f);
		yield return new WaitForSeconds (m_boss.animation["CS2mem1_sitToAscend"].length);
		yield return StartCoroutine("BeaconFlyAway");
	}

	/// <summary>
	/// Midas rematch. Player 1 walks up as in the first encounter, so the opening wait is the
	/// walk-up clip's length instead of the fixed 1.5 s used in the other rematches.
	/// </summary>
	IEnumerator ChulainnVsMidas()
	{
		m_Player1.animation.Play("CS1mem2_walkUpTo");
		m_Player1.animation.PlayQueued("CS1mem2_movedIdle");
		
		m_boss.animation.Play("CS2mem1_felledToSit");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		// The boss felled-to-sit clip runs during the same wait, which is timed by the player's
		// walk-up clip.
		yield return new WaitForSeconds(m_Player1.animation["CS1mem2_walkUpTo"].length);

		m_gameManager.GUI.SendMovieMessageText(Localize.String("This isn't over. I'll catch up with you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...then you'll truly know pain."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.Play("CS2mem2_clenchFist");
		m_boss.animation.PlayQueued("CS2mem1_sitIdle");
		// This line is cut off, and Midas answers on the next one.
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Defeat only--"), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Quiet. You've outlived your usefulness."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		StartCoroutine("StartStoryBeacon");
		// Midas walks and then stops while the beacon descends, through queued clips that play
		// without further waiting here.
		m_Player1.animation.Play("CS2mid2_walk");
		m_Player1.animation.PlayQueued("CS2mid2_stop");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Humbaba will crush you..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and I'll find you soon after."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_gameManager.GUI.SendMovieMessageText(Localize.String("Then you can rejoin your family."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You'll all be trophies on my wall."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");

		m_boss.animation.CrossFade("CS2mem1_sitToAscend", 0.1f);
		yield return new WaitForSeconds (m_boss.animation["CS2mem1_sitToAscend"].length);
		// Unlike the other dialogues, two actions follow the fly-away. They run right after
		// BeaconFlyAway ends, with no further yield, so DoCutscene continues in the same frame.
		yield return StartCoroutine("BeaconFlyAway");

		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_PlayerMeleeSwing, 0.3f );
		// A swing sound at volume 0.3 is paired with a strike animation, using the same 0-duration
		// custom animation call as elsewhere.
		m_Player1.PlayCustomAnimation("CS2mid2_turnStrike", 0, false);
	}
	
	/// <summary>
	/// Plays one laugh sound effect. It is static because it touches no instance state.
	/// </summary>
	static void Laughing()
	{
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossAlchLaugh);
	}

	/// <summary>
	/// Spawns the pillar effect 150 units above the boss hips and slides it down to the boss's
	/// feet, at the hips' x position.
	/// </summary>
	IEnumerator StartStoryBeacon()
	{
		// The path "joints"/"Hips" must exist under the boss transform, or FindChild returns null
		// and the next access throws.
		Transform _bossTrans = m_boss.transform.FindChild("joints").FindChild("Hips").transform;
		// This Vector3 constructor takes only x and y, so the effect spawns at z = 0.
		m_pillarParticle = ParticleManager.SpawnStoryBeacon(new Vector3(_bossTrans.position.x, _bossTrans.position.y+150.0f));
		// The loop runs until the pillar is at or below the boss root's y. The target is 1 unit
		// below the root, so the final step always crosses the loop test. At 30 units per second
		// the 150-unit start offset alone takes at least 5 s.
		while( m_pillarParticle.transform.position.y > m_boss.transform.position.y )
		{
			// x is re-read from the hips every frame, so the pillar follows the boss sideways.
			// MoveTowards never overshoots its target of root y minus 1.
			m_pillarParticle.transform.position = new Vector3(_bossTrans.position.x, Mathf.MoveTowards(m_pillarParticle.transform.position.y, m_boss.transform.position.y - 1.0f, Time.deltaTime * 30.0f ));
			yield return null;
		}
	}
	
	/// <summary>
	/// Lifts the boss and the pillar off screen over about 6 s of accumulated frame time, then
	/// returns.
	/// </summary>
	IEnumerator BeaconFlyAway()
	{
		Transform _bossTrans = m_boss.transform.FindChild("joints").FindChild("Hips").transform;
		// The pillar is snapped to 1 unit below the boss root. If StartStoryBeacon is still
		// descending, its loop test then fails and that coroutine ends, so the two do not fight
		// over the position.
		m_pillarParticle.transform.position = new Vector3(_bossTrans.position.x, m_boss.transform.position.y - 1.0f);

		// Gravity is zeroed and the state set to disabled, so the Movement and state-machine code
		// do not pull the boss back down while this coroutine sets the position directly.
		m_boss.GetComponent<Movement>().m_gravity = 0.0f;
		m_boss.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Disabled);
		m_boss.animation.CrossFade("rangedIdle_moved", 0.2f);
		
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShamashBreath);
		
		// The timeline is measured by summing Time.deltaTime. Each phase can overrun its bound by
		// up to one frame.
		float _timer = 0.0f;
		// From 0 to 0.8 s the boss alone rises at 2 units per second, about 1.6 units in total.
		while( _timer < 0.8f )
		{
			m_boss.transform.position = new Vector3(m_boss.transform.position.x, m_boss.transform.position.y + Time.deltaTime	* 2.0f);
			
			_timer += Time.deltaTime;
			yield return null;
		}
		// From 0.8 to 1.2 s the boss hovers in place.
		while( _timer < 1.2f )
		{
			_timer += Time.deltaTime;
			yield return null;
		}
		// From 1.2 to 6.0 s the boss and pillar rise together at 20 units per second, about 96
		// units over 4.8 s.
		while( _timer < 6.0f )
		{
			
			m_pillarParticle.transform.position = new Vector3(m_pillarParticle.transform.position.x, m_pillarParticle.transform.position.y + Time.deltaTime * 20.0f);
			m_boss.transform.position = new Vector3(m_boss.transform.position.x, m_boss.transform.position.y + Time.deltaTime * 20.0f);
			
			_timer += Time.deltaTime;
			yield return null;
		}
	}
	
	/// <summary>
	/// Blocks a dialogue step until the current message has finished displaying and player 1 then
	/// presses accept on their controller.
	/// </summary>
	IEnumerator WaitForText()
	{
		while(!MessageHUD.CutSceneMessageFinished)
		{
			yield return null;
		}
		// One frame passes after the text finishes, before any check for accept.
		yield return null;
		while(!InputManager.PressingAccept(m_Player1.ControllerType))
		{
			yield return null;
		}
		// The extra frame after the press means the caller sends its next message a frame later,
		// not in the same frame as the press.
		yield return null;
	}
}
