/*
 * Runs the final boss room. On a first visit it spawns the boss and gives it attack positions,
 * movement bounds, an item idle path and whirlwind points read from scene transforms. It then
 * locks the module, adjusts the camera focus and plays a scripted exchange before showing the boss
 * HUD. The cutscene is a chain of coroutines started by name: PlayCutscene waits on DoBossSpeech
 * and then DoPlayerSpeech, each of those waits on one speech routine, and every line of dialogue
 * waits on WaitForText. DoBossSpeech fills m_cutscenePlayer and m_bossIcon, which the player
 * speeches read, so it must finish first. Update waits for the boss to be gone, then releases the
 * module lock and hides the HUD; a revisit skips all of this and disables the component.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Reads m_previouslyVisited, m_module, m_gameManager and m_initialized from RoomEvent, so the base
/// Initialize has to run before any of them are used here.
/// </summary>
public class FinalBossEvent : RoomEvent
{
    /// <summary>
    /// Becomes null once the boss object is destroyed, and Update takes that as the kill.
    /// </summary>
    private BossFinal m_boss;                       //  Reference to the spawned final boss.
	
	public GameObject BossSpawnPosition;			// Constant boss position.
    /// <summary>
    /// Must hold at least three entries: index 0 becomes the top item position, 1 the middle and 2
    /// the bottom; fewer entries throw in Initialize.
    /// </summary>
    public Transform[] ItemAttackPositions;         // Item attack locations.
	public Transform[] ItemIdlePath;				// Item idle path transforms.
	/// <summary>
	/// Copied in order into the boss's whirlwind path, so reordering the array reorders the spiral.
	/// </summary>
	public Transform[] WhirlwindPoints;				// Whirlwind spiral points.
	
	/// <summary>
	/// Its x gives the boss's left border and its y the bottom border; TopRightPoint supplies the
	/// right and top the same way.
	/// </summary>
	public Transform BottomLeftPoint;				// Bottom left bound.
    public Transform TopRightPoint;					// Top right bound.
	
	/// <summary>
	/// Destroyed in Start every time the room loads, whether or not it was visited before.
	/// </summary>
	public GameObject LeftExit;						// Left wall with stairs visible.
	
	/// <summary>
	/// Set by DoBossSpeech to the first active player that has a Player component; stays null if
	/// none is found, and DoPlayerSpeech then plays no reply.
	/// </summary>
	private Player m_cutscenePlayer = null;			// Player reference for cutscenes.
	/// <summary>
	/// Assigned in DoBossSpeech before any speech runs, because both the boss speech loops and the
	/// boss's interjections in the player speeches send it with their messages.
	/// </summary>
	private Texture2D m_bossIcon = null;			// Boss icon reference.

	/**
	 *	Initialize. Encounter the final boss.
	 */
    public override void Initialize(Module a_module, bool a_previouslyVisited = false, object a_savedData = null)
    {
        // Runs first because the branch below depends on m_previouslyVisited and uses m_module
        // from the base class.
        base.Initialize(a_module, a_previouslyVisited, a_savedData);

        // Only a first visit spawns the boss, starts the cutscene and calls AdjustCameraFocus;
        // UnInitialize undoes the camera change under the same condition, so the two stay paired.
        if (!m_previouslyVisited)
        {
			// Instantiate boss.
			m_boss = EnemyTypeExtensions.Spawn(EnemyType.ENEMY_FinalBoss, BossSpawnPosition.transform.position) as BossFinal;
            // Registers the boss with the module's enemy count so the room treats it as one of its
            // enemies.
            m_module.UpdateCurrentEnemyRoomCount(m_boss.gameObject);
            // Keeps the module locked until Update sees the boss gone and clears it.
            m_module.ForceLock = true;

            // Pass in locations to attack
            m_boss.TopItemPosition = ItemAttackPositions[0].position;
            m_boss.MidItemPosition = ItemAttackPositions[1].position;
            m_boss.BottomItemPosition = ItemAttackPositions[2].position;

			// Limit player movement.
			m_boss.LeftLevelBorder = BottomLeftPoint.position.x;
			m_boss.BottomLevelBorder = BottomLeftPoint.position.y;
			m_boss.TopLevelBorder = TopRightPoint.position.y;
			m_boss.RightLevelBorder = TopRightPoint.position.x;
			
			// Set our item idle path.
			Vector3[] path = new Vector3[ItemIdlePath.Length];
            // Copies world positions out of the transforms in array order; an empty ItemIdlePath
            // gives the boss an empty path rather than failing.
            for (int i = 0; i < ItemIdlePath.Length; i++)
            {
                path[i] = ItemIdlePath[i].position;
            }
			// Receives a new array of positions, not the Transforms, so moving the path objects
			// later does not change the boss's path.
			m_boss.ItemIdlePath = path;
			
			// Get whirlwind spiral points
			Vector3[] whirlwind_path = new Vector3[WhirlwindPoints.Length];
			for(int i = 0; i < WhirlwindPoints.Length; i++)
			{
				whirlwind_path[i] = WhirlwindPoints[i].position;
			}
			// Called last, once every position has been assigned, so the cutscene below starts
			// with the boss fully set up.
			m_boss.WhirlWindPath = whirlwind_path;
			
			// Start play cutscene.
            StartCoroutine("PlayCutscene");
			
			// Limit camera movement.
			Camera.main.GetComponent<CameraFollow>().AdjustCameraFocus(1.2f, m_gameManager.Level.CurrentModule, true);
        }
        else
            FinishRoom();
	}

	/**
	 *	Uninitialize.
	 */
    public override object UnInitialize()
    {
		// Free camera bounds.
		if (!m_previouslyVisited)
			Camera.main.GetComponent<CameraFollow>().ResetCameraFocus(m_gameManager.Level.CurrentModule);
		
        // The camera is only reset when Initialize changed it; the base result is passed back
        // unchanged as the room's saved data.
        return base.UnInitialize();
    }
	
	/**
	 * 	UPDATE.
	 */
	public void Update()
	{
		// Nothing is checked before Initialize has run, since m_boss and m_module would not be set
		// yet.
		if (!m_initialized)
            return;
		
		// Final boss slain.
        if (m_boss == null && m_module.ForceLock)
        {
            // Clearing ForceLock also makes this block run only once: on the next frame the lock
            // is already false. A destroyed boss compares equal to null under Unity's object
            // equality, which is what triggers it.
            m_module.ForceLock = false;
            // Hides the HUD that PlayCutscene activated for this boss.
            m_gameManager.GUI.DeactivateBossHUD();
        }
	}

	/**
	 *	Finish room.
	 */
    private void FinishRoom()
    {
        // A disabled component gets no more Update calls, so a revisit never checks for a boss or
        // touches the module lock.
        enabled = false;
    }

    #region Start Up
	
	/**
	 *	START
	 *  Actions before the start of level
	 */
	public void Start()
    {
		// Destroy left wall initially.
		Destroy(LeftExit);
		
	}

    #endregion

    #region Cutscene Events

	/**
	 * 	PLAY CUTSCENE
	 *  Lock the game state, play the boss and player speeches,
	 *  then activate the boss HUD.
	 */
    private IEnumerator PlayCutscene()
    {
		// Lock movement.
		m_gameManager.State = GameManager.GameState.STATE_ActiveHUD;
        // Locks the game state right after switching to STATE_ActiveHUD; DoBossSpeech releases the
        // lock when the boss has finished speaking, before the player's reply starts.
        m_gameManager.GameStateIsLocked = true;
		// Waits one frame after locking before players are turned and idled for the cutscene.
		yield return null;
		
		
		// Prepare player.
		ForceCutsceneFacing();
		
		// Do cutscene.
		yield return StartCoroutine("DoBossSpeech");
		// Starting a coroutine and yielding on it waits for it to finish, so the reply follows the
		// whole boss speech and the HUD is shown only after both. Coroutines here are started by
		// method name, so renaming any of them breaks the lookup.
		yield return StartCoroutine("DoPlayerSpeech");
		
		// Activate boss hud.
		m_gameManager.GUI.ActivateBossHUD(Localize.String("Ascended ") + EnemyType.ENEMY_FinalBoss.EnemyName(),
			m_boss, null);
    }
	
	/**
	 *	FORCE CUTSCENE FACING
	 */
	void ForceCutsceneFacing()
	{
		// update all players.
		
		for (int i = 0; i < m_gameManager.NumPlayers; i++)
		{
			// Walks the first NumPlayers slots of ActivePlayers and skips empty slots and objects
			// without a Player component.
			if (m_gameManager.ActivePlayers[i] != null &&
				m_gameManager.ActivePlayers[i].GetComponent<Player>() != null)
			{
				Player cs_player = m_gameManager.ActivePlayers[i].GetComponent<Player>();
				// Turns every player to face right.
				cs_player.Forward = Character.ForwardDirection.FORWARD_Right;
				// Forcing Idle stops whatever the player was doing when the cutscene began.
				cs_player.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
			}
		}
	}
	
	/**
	 *	DO SPEECH
	 */
	private IEnumerator DoBossSpeech()
	{
		// Grab player.
		if (m_gameManager.ActivePlayers != null)
		{
			// Only the first valid player is used for the cutscene; the break stops the search
			// there.
			for (int i = 0; i < m_gameManager.NumPlayers; i++)
			{
				if (m_gameManager.ActivePlayers[i] != null &&
					m_gameManager.ActivePlayers[i].GetComponent<Player>() != null)
				{
					m_cutscenePlayer = m_gameManager.ActivePlayers[i].GetComponent<Player>();
					break;
				}
			}
		}
      
		// Waits one frame before the Chulainn animation and the first message.
		yield return null;

		// Only a Chulainn player gets the crossed-arms pose here; DoChulainnPlayerSpeech later
		// plays the uncrossing animation that follows it.
		if (m_cutscenePlayer != null && m_cutscenePlayer.TypeOfPlayer == PlayerType.PLAYER_Chulainn)
		{
			m_cutscenePlayer.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
			m_cutscenePlayer.animation.Play("CS2mid1_crossArms");
			// The idle clip is queued so it starts when the crossed-arms clip ends.
			m_cutscenePlayer.animation.PlayQueued("CS2mid1_crossArmsIdle");
		}

		// The boss lines are chosen by StoryManager's astral boss, independently of the player's
		// type; a value with no case leaves m_bossIcon null and plays no boss speech, but the lock
		// below is still released.
		switch (StoryManager.GetAstralBoss())
		{
		case BossType.BOSS_Hanuman:
			// The icon is set before the speech starts because every line of that speech is sent
			// with m_bossIcon.
			m_bossIcon = Hanuman.GetCharacterIcon();
			yield return StartCoroutine("DoHanumanBossSpeech");
			break;

		case BossType.BOSS_Memnon:
			m_bossIcon = Memnon.GetCharacterIcon();
			yield return StartCoroutine("DoMemnonBossSpeech");
			break;

		case BossType.BOSS_Gilgamesh:
			m_bossIcon = Gilgamesh.GetCharacterIcon();
			yield return StartCoroutine("DoGilgameshBossSpeech");
			break;

		case BossType.BOSS_Midas:
			m_bossIcon = Midas.GetCharacterIcon();
			yield return StartCoroutine("DoMidasBossSpeech");
			break;

		case BossType.BOSS_Ghat:
			m_bossIcon = Ghat.GetCharacterIcon();
			yield return StartCoroutine("DoGhatBossSpeech");
			break;

		case BossType.BOSS_Chulainn:
			m_bossIcon = Chulainn.GetCharacterIcon();
			yield return StartCoroutine("DoChulainnBossSpeech");
			break;

		case BossType.BOSS_Theseus:
			m_bossIcon = Theseus.GetCharacterIcon();
			yield return StartCoroutine("DoTheseusBossSpeech");
			break;
		}

		// Restore movement.
		m_gameManager.GameStateIsLocked = false;
	}

	/**
	 *	DO HANUMAN CUTSCENE
	 */
	private IEnumerator DoHanumanBossSpeech()
	{
		// Each entry is passed through Localize.String as written, so editing the text changes the
		// string handed to localization.
		string[] speech = {
			Localize.String("You've made it."),
			Localize.String("This is the road's true end,"),
			Localize.String("...and I am its sentinel."),
			Localize.String("I've grown weary at my post."),
			Localize.String("Demigods lead a life of ambition and grandeur;"),
			Localize.String("...here, I am cursed to watch those whom I envy."),
			Localize.String("Waiting for one of you scurrying ants to ascend."),
			Localize.String("But none have proved worthy to succeed me..."),
			Localize.String("...sending me back to the mortal realm."),
			Localize.String("You're no exception."),
			Localize.String("Now begone, and rejoin the ants."),
		};

		// One message per line followed by a wait; the eleven lines here take eleven messages and
		// eleven confirmations.
		for (int i = 0; i < speech.Length; i++)
		{
			m_gameManager.GUI.SendMovieMessageText(speech[i], m_bossIcon);
			yield return StartCoroutine("WaitForText");
		}
	}

	/**
	 *	DO MEMNON CUTSCENE
	 */
	private IEnumerator DoMemnonBossSpeech()
	{
		string[] speech = {
			Localize.String("You've made it."),
			Localize.String("This is the road's true end,"),
			Localize.String("...and I am its sentinel."),
			Localize.String("It's funny, you can have all the world's power..."),
			Localize.String("...yet still be thwarted by one scurrying ant."),
			Localize.String("I rule justly, yet the cycle continues unhindered."),
			Localize.String("And you believe you could do better?"),
		};
		
		for (int i = 0; i < speech.Length; i++)
		{
			m_gameManager.GUI.SendMovieMessageText(speech[i], m_bossIcon);
			yield return StartCoroutine("WaitForText");
		}
	}

	/**
	 *	DO GILGAMESH CUTSCENE
	 */
	private IEnumerator DoGilgameshBossSpeech()
	{
		// These entries start with a space, and Localize.String receives them that way.
		string[] speech = {
			Localize.String(" You've made it."),
			Localize.String(" This is the road's true end,"),
			Localize.String(" ...and I am its sentinel."),
			Localize.String(" Yet I tire of being a self-important being of passivity."),
			Localize.String(" I have my weapon, but no opponents."),
			Localize.String(" Come, test its edge."),
			Localize.String(" Free me from my bondage."),
			Localize.String(" Or be crushed like a... "),
			Localize.String(" ...sigh..."),
			Localize.String(" ...like an ant."),
		};
		
		for (int i = 0; i < speech.Length; i++)
		{
			m_gameManager.GUI.SendMovieMessageText(speech[i], m_bossIcon);
			yield return StartCoroutine("WaitForText");
		}
	}

	/**
	 *	DO MIDAS CUTSCENE
	 */
	private IEnumerator DoMidasBossSpeech()
	{
		string[] speech = {
			Localize.String("You've made it."),
			Localize.String("This is the road's true end,"),
			Localize.String("...and I am its sentinel."),
			Localize.String("This form allows mastery over my power."),
			Localize.String("You would take that away from me?"),
			Localize.String("I know greed, and you are wrought with it."),
			Localize.String("You are unworthy. An ant."),
		};
		
		for (int i = 0; i < speech.Length; i++)
		{
			m_gameManager.GUI.SendMovieMessageText(speech[i], m_bossIcon);
			yield return StartCoroutine("WaitForText");
		}
	}

	/**
	 *	DO GHAT CUTSCENE
	 */
	private IEnumerator DoGhatBossSpeech()
	{
		string[] speech = {
			Localize.String("You've made it."),
			Localize.String("This is the road's true end,"),
			Localize.String("...and I am its sentinel."),
			Localize.String("The guardian of wisdom."),
			Localize.String("Knowledge permeates this place."),
			Localize.String("You would only misuse its power..."),
			Localize.String("...like an ant believing himself above his colony."),
		};
		
		for (int i = 0; i < speech.Length; i++)
		{
			m_gameManager.GUI.SendMovieMessageText(speech[i], m_bossIcon);
			yield return StartCoroutine("WaitForText");
		}
	}

	/**
	 *	DO CHULAINN CUTSCENE
	 */
	private IEnumerator DoChulainnBossSpeech()
	{
		string[] speech = {
			Localize.String("You've made it."),
			Localize.String("This is the road's true end,"),
			Localize.String("...and your death draws near."),
			Localize.String("For you are just another ant to be toyed with..."),
			Localize.String("...until I grow bored and crush you."),
		};
		
		for (int i = 0; i < speech.Length; i++)
		{
			m_gameManager.GUI.SendMovieMessageText(speech[i], m_bossIcon);
			yield return StartCoroutine("WaitForText");
		}

	}

	/**
	 *	DO THESEUS CUTSCENE
	 */
	private IEnumerator DoTheseusBossSpeech()
	{
		string[] speech = {
			Localize.String(" You've made it."),
			Localize.String(" This is the road's true end,"),
			Localize.String(" ...and I am its sentinel."),
			Localize.String(" This is my path to glory. Here I am immortal."),
			Localize.String(" No beast can stand before me."),
			Localize.String(" You walk in my footsteps, yet you must be tested."),
			Localize.String(" And it is my duty to banish the unworthy."),
			Localize.String(" Let us see your worth, ant."),
		};
		for (int i = 0; i < speech.Length; i++)
		{
			m_gameManager.GUI.SendMovieMessageText(speech[i], m_bossIcon);
			yield return StartCoroutine("WaitForText");
		}
	}

    /**
     *	PLAYER SPEECH
     */
    private IEnumerator DoPlayerSpeech()
	{
        // With no cutscene player there is no reply and PlayCutscene moves straight on to the HUD;
        // the speech routines below use m_cutscenePlayer without a null check and are only reached
        // through here.
        if (m_cutscenePlayer != null)
        {
            // The reply depends on the player's type, not on which boss is speaking; a type
            // without a case plays nothing.
            switch (m_cutscenePlayer.TypeOfPlayer)
            {
                case PlayerType.PLAYER_Hanuman:
                    yield return StartCoroutine("DoHanumanPlayerSpeech");
                    break;

                case PlayerType.PLAYER_Memnon:
                    yield return StartCoroutine("DoMemnonPlayerSpeech");
                    break;

                case PlayerType.PLAYER_Gilgamesh:
                    yield return StartCoroutine("DoGilgameshPlayerSpeech");
                    break;

                case PlayerType.PLAYER_Midas:
                    yield return StartCoroutine("DoMidasPlayerSpeech");
                    break;

                case PlayerType.PLAYER_Ghat:
                    yield return StartCoroutine("DoGhatPlayerSpeech");
                    break;

                case PlayerType.PLAYER_Chulainn:
					yield return StartCoroutine("DoChulainnPlayerSpeech");
                    break;

                case PlayerType.PLAYER_Theseus:
					yield return StartCoroutine("DoTheseusPlayerSpeech");
                    break;
            }
        }
    }

	/**
	 *	DO HANUMAN SPEECH
	 */
	private IEnumerator DoHanumanPlayerSpeech()
	{
		// Each animation starts before its message is sent, so the pose plays while the text
		// appears.
		m_cutscenePlayer.animation.Play("CS2the1_spreadHands");
		// Lines spoken by the player carry their own character icon, not m_bossIcon.
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You know, I thought I wanted out..."), Hanuman.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS2gil1_handsHips");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...but being a demigod is hard!"), Hanuman.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I died like five times on the way over,"), Hanuman.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS1the1_brandishWep");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and worst of all..."), Hanuman.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS2mid1_brandishFlourish");
		// The sound plays together with the flourish rather than after the message.
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerMeleeSwing, 0.3f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...none of you can make decent ant metaphors!"), Hanuman.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("So I'm putting my foot down..."), Hanuman.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...right on your puny ant thorax."), Hanuman.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	/**
	 *	DO MEMNON SPEECH
	 */
	private IEnumerator DoMemnonPlayerSpeech()
	{
		m_cutscenePlayer.animation.Play("CS3mem2_ahem");
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ClearThroat, 0.3f);
		// Queues a crossfade of 0.1 into the idle clip after the ahem clip ends.
		m_cutscenePlayer.animation.CrossFadeQueued("CS3mem2_ahemIdle", 0.1f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Ahem,"), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You've grown complacent in your loft, "), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...too far removed from this world's problems."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_pose1");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_pose1idle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and I'm here..."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_pose2");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_pose2idle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...to end..."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_pose3");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_pose3idle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...your reign..."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_pose4");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_pose4idle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...of..."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_shout");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_shoutIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("DESTRUCTION!!"), Memnon.GetCharacterIcon());
		// The shake starts with the message, before the wait, so it runs while the text is on
		// screen.
		Camera.main.GetComponent<CameraFollow>().InitializeCameraShake(1.3f, 2f, false);
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_relax");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_relaxIdle");
		// The boss interrupts using the icon stored by DoBossSpeech.
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Fool, you accuse me of negligence, not destruc--"), m_bossIcon);
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_shout2");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_shout2idle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("reign of NEGLIGENCE!!!!"), Memnon.GetCharacterIcon());
		// Passes 2 as the first argument where the earlier shake passed 1.3; the second argument
		// is 2 in both.
		Camera.main.GetComponent<CameraFollow>().InitializeCameraShake(2f, 2f, false);
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Do not interrupt me."), m_bossIcon);
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS3mem2_rise");
		m_cutscenePlayer.animation.PlayQueued("CS3mem2_riseIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Oh, I'll do more than that."), Memnon.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	/**
	 *	DO GILGAMESH SPEECH
	 */
	private IEnumerator DoGilgameshPlayerSpeech()
	{
		// Uses the player's own PlayCustomAnimation rather than the animation component directly.
		m_cutscenePlayer.PlayCustomAnimation("CS3gil2_yawn", 0.0f, false);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Yawn, 0.3f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Don't care."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		// The boss's interjection uses m_bossIcon.
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...your insolence will cost you--"), m_bossIcon);
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("DON'T"), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...care."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I'm not here to listen to you monologue."), Gilgamesh.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	/**
	 *	DO MIDAS SPEECH
	 */
	private IEnumerator DoMidasPlayerSpeech()
	{
		// The first two lines are spoken by the boss and so use m_bossIcon.
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You especially are unworthy, Midas."), m_bossIcon);
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You are blinded by greed."), m_bossIcon);
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS1the1_brandishWep");
		m_cutscenePlayer.animation.PlayQueued("CS1the1_brandishWepIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You are the one who is blinded."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You make a poor sentinel..."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...only seeing what confirms your distorted ideas."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("You fail to realize that my touch is not whimsy..."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...it is a tool. A means to an end."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.PlayCustomAnimation("CS2mid1_brandishFlourish", 0f, false);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerMeleeSwing, 0.3f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Your end. And an end to this miserable curse."), Midas.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	/**
	 *	DO GHAT SPEECH
	 */
	private IEnumerator DoGhatPlayerSpeech()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("In your time as sentinel..."), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...have you caught glimpse of a certain artifact?"), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		// Boss replies use m_bossIcon and player lines the Ghat icon, alternating the speakers.
		m_gameManager.GUI.SendMovieMessageText(Localize.String("That is not your concern."), m_bossIcon);
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I see. But it would be if I were in your place?"), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("The entire world would be."), m_bossIcon);
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.PlayCustomAnimation("CS2gil2_rubChin", 0f, false);
		// The grunt sound plays together with the chin-rub animation.
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_MenuGhatGrunt, 0.3f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Interesting."), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Allow me to relieve you of your burden."), Ghat.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	/**
	 *	DO CHULAINN SPEECH
	 */
	private IEnumerator DoChulainnPlayerSpeech()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I hope you're as adept a fighter..."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		// Plays the uncrossing clip that follows the crossed-arms pose set in DoBossSpeech.
		m_cutscenePlayer.PlayCustomAnimation("CS2mid1_uncross", 0f, false);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...as you are a talker."), Chulainn.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}

	/**
	 *	DO THESEUS SPEECH
	 */
	private IEnumerator DoTheseusPlayerSpeech()
	{
		m_gameManager.GUI.SendMovieMessageText(Localize.String("I will rid this world of your tyranny,"), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...and attain my ultimate glory,"), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		m_cutscenePlayer.animation.Play("CS1the1_brandishWep");
		m_cutscenePlayer.animation.PlayQueued("CS1the1_brandishWepIdle");
		m_gameManager.GUI.SendMovieMessageText(Localize.String("...all with one mighty blow."), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
		// The flourish and swing sound fire together, just before the final line.
		m_cutscenePlayer.PlayCustomAnimation("CS2mid1_brandishFlourish", 0.0f, false);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerMeleeSwing, 0.3f);
		m_gameManager.GUI.SendMovieMessageText(Localize.String("Prepare to die, foul beast."), Theseus.GetCharacterIcon());
		yield return StartCoroutine("WaitForText");
	}
	
	
	/**
	 * 	WAIT FOR TEXT
	 */
	IEnumerator WaitForText()
	{
		// First waits until MessageHUD reports the current message finished.
		while (!MessageHUD.CutSceneMessageFinished)
			yield return null;
		
		// A one-frame gap before input is checked.
		yield return null;
		
		// Wait for input.
		while (!InputManager.PressingAccept(InputType.INPUT_Any))
			yield return null;
			
		// One more frame after the press, so the next message is sent on a later frame than the
		// press that dismissed this one.
		yield return null;
	}

    #endregion
}
