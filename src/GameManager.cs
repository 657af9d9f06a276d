/*
 * Runs game flow for the whole session from one object that survives scene loads: ChangeLevel
 * turns a LevelChangeType into either a timed fade coroutine or a direct scene load, and
 * OnLevelWasLoaded then branches on the loaded scene's name to reset state, preload assets, spawn
 * players, start the LevelManager and record achievements, stats and leaderboards. Run state lives
 * in fields that persist across scenes: the current level number, the active player array, the
 * per-slot prefab indices and input types, and the equip flags. Callers must set NumPlayers,
 * PlayerIndices and PlayerInputs before a Tutorial load or a fresh GameLevel load, because those
 * branches spawn players from them. Pausing, timed slow-motion, player death and resurrection,
 * cursor icons and joystick-loss detection are also handled here.
 */
using UnityEngine;
using System.Collections;

/******************************************************************/
/*!
\file GameManager.cs
\brief
  This is the main game manager, this class handles everything to do with
  game play and flow/speed through the levels/cutscenes, etc.
*/
/******************************************************************/
public class GameManager : MonoBehaviour
{
  #region Enums
  /// <summary>
  /// Only Active and Transitioning are assigned in this class; the State setter drops writes while
  /// GameStateIsLocked is true, but the methods here write the field directly and bypass that lock.
  /// </summary>
  public enum GameState
  {
    STATE_Invalid = 0,
    STATE_Active,
    STATE_Transitioning,
    STATE_ActiveHUD,
    STATE_Max
  }

  /// <summary>
  /// The input to ChangeLevel; Invalid and Max reach its default branch and are only logged.
  /// </summary>
  public enum LevelChangeType
  {
    CHANGE_Invalid = 0,
    CHANGE_NewGame,
    CHANGE_Tutorial,
    CHANGE_NextLevel,
    CHANGE_Victory,
    CHANGE_PostVictory,
    CHANGE_GameOver,
    CHANGE_PostGameOver,
    CHANGE_QuitToTitle,
    CHANGE_QuitGame,
    CHANGE_Restart,
    CHANGE_Max
  }

  /// <summary>
  /// Input to SetCursor; Invalid and Max fall to the default icon.
  /// </summary>
  public enum CursorState
  {
    CURSOR_Invalid = 0,
    CURSOR_Default,
    CURSOR_Swing,
    CURSOR_Max
  }

  /// <summary>
  /// Baby still posts to its own fastest-time leaderboard, but every options-mastery achievement
  /// check in the GameOver branch excludes it.
  /// </summary>
  public enum GameDifficulty
  {
    DIFFICULTY_Baby,
    DIFFICULTY_Normal,
    DIFFICULTY_Rage
  }
  #endregion

  #region Constants
  /// <summary>
  /// Sizes m_playerIndices, m_playerInputs and m_invalidPlayerBosses; ResurrectPlayer finds the
  /// partner slot with (i+1)%2, which only pairs slots correctly for two players.
  /// </summary>
  private const int MAX_PLAYERS = 2;
  /// <summary>
  /// ChangeToNextLevel goes to the GameOver scene as a win once m_currLevel + 1 exceeds this, so
  /// the run ends after level 9 is left.
  /// </summary>
  private const int MAX_LEVEL   = 9;

  /// <summary>
  /// Appended directly to Application.persistentDataPath in Snapshot, so the leading slash serves
  /// as the path separator.
  /// </summary>
  public const string DEATH_SHOT_STRING = "/Deathshot.png";
  #endregion

  #region Member Variables
  /// <summary>
  /// Each prefab is spawned briefly in PreLoad, one per frame, and destroyed after 0.01 seconds.
  /// </summary>
  public GameObject[] m_preLoadMeshes;
  public Texture m_cursorIcon;
  public Texture m_cursorSwingIcon;
  /// <summary>
  /// Cast to Texture2D when applied, so an assigned icon that is not a Texture2D reaches
  /// Cursor.SetCursor as null.
  /// </summary>
  private Texture m_currentCursorIcon;

  //Reference to all players
  public GameObject[] m_players;
  /// <summary>
  /// One slot per player, m_numPlayers long, built in SpawnPlayers and set to null by ResetGame; a
  /// slot whose object was destroyed compares equal to null under Unity's overloaded equality, and
  /// ResurrectPlayer relies on that to find the slot to refill.
  /// </summary>
  private GameObject[] m_activePlayers;
  /// <summary>
  /// Per slot, the index into m_players of the chosen character prefab; allocated in Start and
  /// filled by callers through PlayerIndices.
  /// </summary>
  private int[]      m_playerIndices;
  /// <summary>
  /// Per slot input type, copied to each spawned Player's ControllerType; a keyboard entry keeps
  /// the cursor visible in GameLevel.
  /// </summary>
  private InputType[] m_playerInputs;
  /// <summary>
  /// Per slot, the BossType of that slot's own character, filled in SpawnPlayers; Start allocates
  /// it with default values in battle rooms, and ResetGame sets it to null.
  /// </summary>
  private BossType[] m_invalidPlayerBosses;
  /// <summary>
  /// At most one at a time: PlayerDead clears any earlier one before creating a new one, and
  /// ResurrectPlayer consumes it.
  /// </summary>
  private DeadCharacter m_deadCharacter;

  //Number of players
  private int m_numPlayers;
  /// <summary>
  /// Raised in PlayerDead and lowered in ResurrectPlayer; LivingPlayers reads it only when
  /// m_activePlayers is null.
  /// </summary>
  private int m_deadPlayers;

  //Level and GUI Managers
  private LevelManager m_levelManager;
  /// <summary>
  /// Taken from the child object named "GUIManager" in Awake.
  /// </summary>
  private GUIManager m_guiManager;

  //Game Information
  private int m_currLevel;
  /// <summary>
  /// Blocks a second NextLevel or Restart from starting another coroutine; only OnLevelWasLoaded
  /// clears it, once the new scene has loaded.
  /// </summary>
  private bool m_inTransition;
  /// <summary>
  /// Also keeps UpdateTimeScale waiting for as long as it is true.
  /// </summary>
  private bool m_gamePaused;
  /// <summary>
  /// Stops the menu-open sound from playing twice for one pause and unpause pair.
  /// </summary>
  private bool m_clipOpenMenuPlayed;

  /// <summary>
  /// Set to Transitioning by every fade coroutine before it loads a scene, and to Active only by
  /// the Tutorial branch.
  /// </summary>
  private GameState m_gameState;
  private bool m_gameStateIsLocked;
  /// <summary>
  /// Separates a death from a win when the shared GameOver scene loads.
  /// </summary>
  private bool m_lostToDeath;

  /// <summary>
  /// Armed by ResetCheckForJoystickDisconnect when any player uses a joystick, and disarmed after
  /// one disconnect is reported.
  /// </summary>
  private bool m_checkForJoystickDisconnect;
  /// <summary>
  /// Joystick count recorded when the check was armed; Update compares the live count against it.
  /// </summary>
  private int m_numberOfJoysticks;

  //Points for achievements at end of game
  private bool m_equippedAspectThisRun;
  /// <summary>
  /// The three equip flags are set by callers through the properties, cleared by Awake, the Title
  /// load and Restart, and read by the GameOver branch for the starter-item and zero-blessing
  /// achievements.
  /// </summary>
  private bool m_equippedWeaponThisRun;
  private bool m_equippedSpellThisRun;
  
  /// <summary>
  /// Read only when a run ends, to choose achievements and a leaderboard.
  /// </summary>
  private GameDifficulty m_difficulty;
  #endregion

  #region MonoBehaviour Methods
  /******************************************************************/
  /*!
  \brief
    Called before first Update()

  \param nothing
  \return nothing
  */
  /******************************************************************/
  void Awake()
  {
    // Keeps the manager and all run state alive across Application.LoadLevel calls.
    DontDestroyOnLoad(gameObject);
    Application.targetFrameRate = 60;
    // Detaching from any parent keeps this a root object, which DontDestroyOnLoad acts on.
    transform.parent = null;

    // The LevelManager is built with a back-reference to this manager and must exist before the
    // GUI manager is initialised with it.
    m_levelManager = new LevelManager(this);

    // Throws if no child named "GUIManager" carrying a GUIManager component exists.
    m_guiManager = transform.FindChild("GUIManager").GetComponent<GUIManager>();
    m_guiManager.Initialize(this, m_levelManager);

    // Loads saved data, settings and controls before any scene-load handling reads them.
    PersistentManager.LoadGameData();
    SettingsManager.Initialize(this);
    ControlsManager.LoadControls();

    m_deadCharacter = null;
    m_equippedAspectThisRun = false;
    m_equippedWeaponThisRun = false;
    m_equippedSpellThisRun  = false;
  }

  /******************************************************************/
  /*!
  \brief
    Called before the first frame update

  \param nothing
  \return nothing
  */
  /******************************************************************/
  void Start()
  {
    // Allocated here rather than in Awake, so writes through PlayerIndices or PlayerInputs must
    // wait until Start has run.
    m_playerIndices   = new int[MAX_PLAYERS];
    m_playerInputs    = new InputType[MAX_PLAYERS];

    m_inTransition          = false;
    m_gameStateIsLocked     = false;
    m_gamePaused            = false;

    // Battle rooms skip the normal scene-load flow, so the level manager and message HUD are set
    // up here, and an empty boss array gives InvalidPlayerBosses a value without any spawn.
    if (Application.loadedLevelName.Contains("BattleRoom"))
    {
      m_levelManager.BattleRoomInitialize();
      m_guiManager.ActiveMessageHUD = true;
      m_invalidPlayerBosses = new BossType[MAX_PLAYERS];
    }

    m_deadPlayers = 0;

    if (m_cursorIcon != null)
    {
      // Applied 0.05 seconds later through SetCursorForReal, not during Start itself.
      Invoke("SetCursorForReal", 0.05f);
    }
  }

  private void SetCursorForReal()
  {
    SetCursor(CursorState.CURSOR_Default);
  }

  /// <summary>
  /// Any state other than Swing falls back to the default icon.
  /// </summary>
  public void SetCursor(CursorState a_cursorState = CursorState.CURSOR_Default)
  {
    switch (a_cursorState)
    {
    case CursorState.CURSOR_Default:
      m_currentCursorIcon = m_cursorIcon;
      break;
    case CursorState.CURSOR_Swing:
      m_currentCursorIcon = m_cursorSwingIcon;
      break;
    default:
      m_currentCursorIcon = m_cursorIcon;
      break;
    }

    // The hotspot is 2 pixels right and 2 down from the icon's top-left corner.
    Cursor.SetCursor(m_currentCursorIcon as Texture2D,
      new Vector2(2,2),
      CursorMode.Auto);
  }

  /******************************************************************/
  /*!
  \brief
    Call every frame

  \param nothing
  \return nothing
  */
  /******************************************************************/
  void Update()
  {
    SoundManager.UpdateSound();

    // The swing icon shows only while the left button is held and the cursor is visible.
    if (Screen.showCursor)
    {
      if (Input.GetMouseButtonDown(0))
      {
        SetCursor(CursorState.CURSOR_Swing);
      }
      else if (Input.GetMouseButtonUp(0))
      {
        SetCursor(CursorState.CURSOR_Default);
      }
    }

    // Example: two joysticks were present when the check was armed, one is unplugged, and
    // GetJoystickNames returns 1, which is less than 2, so the detector HUD opens; the check then
    // stays off until it is re-armed.
    if (m_checkForJoystickDisconnect && Application.loadedLevelName.Equals("GameLevel"))
    {
      if (Input.GetJoystickNames().Length < m_numberOfJoysticks)
      {
        Screen.showCursor = true;
        m_guiManager.ActivateDetectorHUD();
        m_checkForJoystickDisconnect = false;
      }
    }
  }

  /******************************************************************/
  /*!
  \brief
    Called after all updates are finished for this frame(input manager)

  \param nothing
  \return nothing
  */
  /******************************************************************/
  void LateUpdate()
  {
    // Runs the InputManager's per-frame step after every Update of the frame.
    InputManager.StaticLateUpdate();
  }

  #endregion

  #region Level And Loading Control

  /******************************************************************/
  /*!
  \brief
    Call when a new level is loaded
    Handles scene transitions
    Spawns level pieces based on level

  \param nothing
  \return an IEnumerator for pausing this coroutine
  */
  /******************************************************************/
  IEnumerator OnLevelWasLoaded(int a_levelNum)
  {
    // Reaching the new scene ends the transition guard, so NextLevel and Restart work again.
    m_inTransition = false;

    // All HUD parts start hidden; each scene branch turns back on the ones it needs.
    m_guiManager.ActivePlayerHUD = false;
    m_guiManager.ActiveMessageHUD = false;
    m_guiManager.ActiveBossBar = false;

    SoundManager.ResetAudioSources();

    switch (Application.loadedLevelName)
    {
      //Do initial stuff for the main menu
    case "Title":
      // No joystick check on the title screen; the count is armed again when players spawn.
      m_numberOfJoysticks = 0;
      m_checkForJoystickDisconnect = false;
      Screen.showCursor = true;

      SoundManager.PlayBGMAudio(SoundType.SOUND_Intro, true);

      // Destroys leftover players, sets the level to 0 and shuts down the level manager, so the
      // next GameLevel load starts a fresh run.
      ResetGame();

      m_equippedAspectThisRun = false;
      m_equippedWeaponThisRun = false;
      m_equippedSpellThisRun  = false;
      break;

      //If new game, spawn the first level pieces, etc...
    case "Tutorial":
      // Waits for PreLoad, which shows the loading icon, before hiding the icon and spawning.
      yield return StartCoroutine("PreLoad");
      m_guiManager.ShowLoadingIcon = false;

      ResetGame();

      Player.ResetResources();
      // Tutorial stats are sized for one player no matter how many slots SpawnPlayers creates.
      GameStats.InitializeStats(1);

      SoundManager.PlayBGMAudio(SoundType.SOUND_Spring, true);

      SpawnPlayers();

      m_levelManager.TutorialInitialize();

      Camera.main.GetComponent<CameraFollow>().FindRoomEdges();
      Camera.main.GetComponent<Fade>().FadeIn(3.0f);

      m_guiManager.ActivePlayerHUD = true;
      m_guiManager.ActiveMessageHUD = true;

      m_gameState = GameState.STATE_Active;
      break;
    // A level number of 0 marks a fresh run, reached through StartNewGame after Title or through
    // Restart; any other value continues with the players already in m_activePlayers.
    case "GameLevel":
      LoadingTips.SetTipsToRandomIndex();
      m_guiManager.LevelNum = m_currLevel;

      // The random tip and level number are set before PreLoad so they can show while loading.
      yield return StartCoroutine("PreLoad");

      if (m_currLevel == 0)
      {
        ResetGame();
        SpawnPlayers();

        Player.ResetResources();
        UnlockManager.Reset();
        BossManager.Reset();
        GameStats.InitializeStats(m_numPlayers);
        GameStats.SetTimeStart();
        // Hidden unless any player uses the keyboard.
        Screen.showCursor = false;
        for (int i = 0; i < m_numPlayers; ++i)
        {
          GameStats.SetStatsFor(i, m_activePlayers[i].GetComponent<Player>().CharacterName);
          if (m_playerInputs[i] == InputType.INPUT_Keyboard)
            Screen.showCursor = true;
        }
      }
      else
      {
        // Continuing players that still exist get the same Idle then RoomTransition sequence as
        // newly spawned ones.
        for (int i = 0; i < m_numPlayers; ++i)
        {
          if (m_activePlayers[i] != null && m_activePlayers[i].GetComponent<Player>() != null)
          {
            m_activePlayers[i].GetComponent<Player>().StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
            m_activePlayers[i].GetComponent<Player>().StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_RoomTransition);
          }
        }
      }


      // The first GameLevel load turns 0 into 1.
      m_currLevel++;

      // Raises the number to the configured start; with s_startingLevel 4, the first load goes
      // from 1 to 4.
      if (m_currLevel < Config.s_startingLevel)
      {
        m_currLevel = Config.s_startingLevel;
      }

      // OnLevelWasLoadedCallback is passed as the callback, and it turns on the HUD, music and
      // fade-in.
      m_levelManager.Initialize(m_currLevel, OnLevelWasLoadedCallback);
      // Entering level 3, 5, 7 or 9 unlocks the matching season achievement.
      switch (m_currLevel)
      {
      case 3:
        Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_SPRING);
        break;
      case 5:
        Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_SUMMER);
        break;
      case 7:
        Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_FALL);
        break;
      case 9:
        Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_WINTER);
        break;
      }

      break;

    // Both deaths and wins load this scene; m_lostToDeath, set just before loading, tells them
    // apart.
    case "GameOver":

      SoundManager.BGMOverrideActive = false;
      GameStats.SetTimeEnd();

      // A win needs the level past 8, which only ChangeToNextLevel's last step guarantees; a
      // CHANGE_Victory at a lower level clears m_lostToDeath, so neither branch runs and nothing
      // is recorded.
      if (!m_lostToDeath && m_currLevel > 8)
      {
        // options mastery achievements
        if (!m_equippedAspectThisRun && m_difficulty != GameDifficulty.DIFFICULTY_Baby)
        {
          Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_ZERO_BLESSINGS);
          if (m_difficulty == GameDifficulty.DIFFICULTY_Rage)
          {
            Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_ZERO_BLESSINGS_RAGE);
          }
        }
        if (!m_equippedSpellThisRun && !m_equippedWeaponThisRun && m_difficulty != GameDifficulty.DIFFICULTY_Baby)
        {
          Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_WITH_STARTER_ITEMS);
          if (m_difficulty == GameDifficulty.DIFFICULTY_Rage)
          {
            Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_WITH_STARTER_ITEMS_RAGE);
          }
        }
        // 3600 seconds is one hour.
        if (GameStats.GetTotalTimeInSeconds() < 3600 &&
            m_difficulty != GameDifficulty.DIFFICULTY_Baby)
        {
          Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_SPEED_RUN);
          if (m_difficulty == GameDifficulty.DIFFICULTY_Rage)
          {
            Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_SPEED_RUN_RAGE);
          }
        }
        if (GameStats.GetInfluenceSpentAsInt() == 0 && m_difficulty != GameDifficulty.DIFFICULTY_Baby)
        {
          Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_SPEND_0_INFLUENCE);
          if (m_difficulty == GameDifficulty.DIFFICULTY_Rage)
          {
            Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_SPEND_0_INFLUENCE_RAGE);
          }
        }

        //save game state info
        Stats.SetStat(StatsType.STATS_TOTAL_WINS, 1);
        Stats.SetStat(StatsType.STATS_WORLDWIDE_WINS, 1);
        // Stored in minutes; a 2700-second run records 45.
        Stats.SetLowestStat(StatsType.STATS_QUICKEST_WIN, GameStats.GetTotalTimeInSeconds() / 60.0f);

        if (m_difficulty == GameDifficulty.DIFFICULTY_Normal)
        {
          Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeNormal, GameStats.GetTotalTimeInSeconds());
        }
        else if (m_difficulty == GameDifficulty.DIFFICULTY_Baby)
        {
          Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeBaby, GameStats.GetTotalTimeInSeconds());
        }
        else if (m_difficulty == GameDifficulty.DIFFICULTY_Rage)
        {
          Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeRage, GameStats.GetTotalTimeInSeconds());
        }
      }
      else if (m_lostToDeath)
      {
        Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_DIE);
        Stats.SetStat(StatsType.STATS_DEATHS, 1);
        Stats.SetStat(StatsType.STATS_WORLDWIDE_DEATHS, 1);
      }
      // Runs after the stats and achievements above, which read GameStats before anything is
      // reset.
      ResetGame();
      break;

    case "Victory":
      ResetGame();
      break;
    default:
      // Any scene name not handled above is only logged.
      Debug.LogError("NOT A PREDEFINED LEVEL!");
      break;
    }
  }

  /// <summary>
  /// Runs when the LevelManager invokes the callback passed in OnLevelWasLoaded.
  /// </summary>
  void OnLevelWasLoadedCallback()
  {
    m_guiManager.ActivePlayerHUD = true;
    m_guiManager.ActiveMessageHUD = true;

    StartCoroutine(m_levelManager.SeasonalIntro());

    Camera.main.GetComponent<CameraFollow>().FindRoomEdges();
    m_guiManager.ShowLoadingIcon = false;

    Camera.main.GetComponent<Fade>().FadeIn(3.0f, null, 1.5f);

    // Themes not listed start no music here.
    switch (m_levelManager.LevelTheme)
    {
    case LevelManager.LevelType.LEVEL_Spring:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Spring, true);
      break;
    case LevelManager.LevelType.LEVEL_Summer:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Summer, true);
      break;
    case LevelManager.LevelType.LEVEL_Fall:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Fall, true);
      break;
    case LevelManager.LevelType.LEVEL_Winter:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Winter, true);
      break;
    case LevelManager.LevelType.LEVEL_Astral:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Astral, true);
      break;
    }
  }

  /******************************************************************/
  /*!
  \brief
    This function spawns the character for this level

  \param nothing
  \return nothing
  */
  /******************************************************************/
  void SpawnPlayers()
  {
    // Sized to m_numPlayers at spawn time, while the boss array always has MAX_PLAYERS entries.
    m_activePlayers = new GameObject[m_numPlayers];
    m_invalidPlayerBosses = new BossType[MAX_PLAYERS];

    for (int i = 0; i < m_numPlayers; ++i)
    {
      // Slot i gets the prefab its PlayerIndices entry selects, at the origin.
      m_activePlayers[i] = Instantiate(m_players[m_playerIndices[i]], Vector3.zero, Quaternion.identity) as GameObject;

      Player player = m_activePlayers[i].GetComponent<Player>();
      // Player numbers are 1-based: slot 0 is player 1.
      player.PlayerNum = i + 1;
      player.ControllerType = m_playerInputs[i];
      // Idle comes first, then RoomTransition, the same pair used for continuing players.
      player.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
      player.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_RoomTransition);

      // Records the boss that matches this slot's own character; an unknown Player subclass is
      // logged and keeps the default value.
      if (player is Memnon)
      {
        m_invalidPlayerBosses[i] = BossType.BOSS_Memnon;
      }
      else if (player is Theseus)
      {
        m_invalidPlayerBosses[i] = BossType.BOSS_Theseus;
      }
      else if (player is Gilgamesh)
      {
        m_invalidPlayerBosses[i] = BossType.BOSS_Gilgamesh;
      }
      else if (player is Chulainn)
      {
        m_invalidPlayerBosses[i] = BossType.BOSS_Chulainn;
      }
      else if (player is Ghat)
      {
        m_invalidPlayerBosses[i] = BossType.BOSS_Ghat;
      }
      else if (player is Midas)
      {
        m_invalidPlayerBosses[i] = BossType.BOSS_Midas;
      }
      else if (player is Hanuman)
      {
        m_invalidPlayerBosses[i] = BossType.BOSS_Hanuman;
      }
      else
      {
        Debug.LogError("NOT A VALID PLAYER SCRIPT IN SPAWN PLAYERS");
      }
    }

    // Needs the controller types assigned above to decide whether to watch joysticks.
    ResetCheckForJoystickDisconnect();
  }

  /******************************************************************/
  /*!
  \brief
    Resets the game to the main menu, destroying all game objects

  \param nothing
  \return nothing
  */
  /******************************************************************/
  void ResetGame()
  {
    // incase you quit to title during the battle room, this makes
    // sure you aren't in timescale 0 when goin into the next game.

    Time.timeScale = 1.0f;
    
    // Destroys each slot up to m_numPlayers, then drops the array.
    if (m_activePlayers != null)
    {
      for (int i = 0; i < m_numPlayers; ++i)
      {
        Destroy(m_activePlayers[i]);
      }
      m_activePlayers = null;
    }

    m_invalidPlayerBosses = null;

    // Level 0 makes the next GameLevel load take the fresh-run branch.
    m_currLevel = 0;

    m_levelManager.Shutdown();

    PersistentManager.ResetGame();

    SettingsManager.MinimapState = MinimapManager.MinimapState.STATE_RoomMap;

    m_deadPlayers = 0;

    // Clears a pending dead character so it does not carry into the next run.
    if (m_deadCharacter != null)
    {
      m_deadCharacter.ClearDeadCharacter(true);
      m_deadCharacter = null;
    }
  }

  /******************************************************************/
  /*!
  \brief
    Changes the level/game/state through a few different reasons

  \param a_reason: The reason we are changeing levels,
    e.g. going to the gameready or endlevel
  \return nothing
  */
  /******************************************************************/
  public void ChangeLevel(LevelChangeType a_reason)
  {
    // Clears on-screen message and discovery text, then hides each living player's indicator
    // before any change.
    if (m_guiManager != null)
    {
      m_guiManager.KillMessageText(false);
      m_guiManager.KillDiscoveyText(true);
    }

    for (int i = 0; i < m_numPlayers && m_activePlayers != null; ++i)
    {
      if (m_activePlayers[i] != null && m_activePlayers[i].GetComponent<Player>() != null)
        m_activePlayers[i].GetComponent<Player>().Indicator(false);
    }

    //Do stuff based on the reason we are changeing levels
    switch (a_reason)
    {
    // Started by name, so these coroutines can be stopped by the same string.
    case LevelChangeType.CHANGE_NewGame:
      StartCoroutine("StartNewGame");
      break;

    case LevelChangeType.CHANGE_Tutorial: 
      StartCoroutine("StartTutorial");
      break;
      //Called from the pendulum room or other level transition, transitions to the
      //next level
    case LevelChangeType.CHANGE_NextLevel:
      // A second NextLevel before the scene loads is ignored.
      if (!m_inTransition)
      {
        m_inTransition = true;
        StartCoroutine("ChangeToNextLevel");
      }
      break;

    // Loads at once with no fade; the GameOver coroutine does its own fade before calling this.
    case LevelChangeType.CHANGE_GameOver:
      m_lostToDeath = true;
      Application.LoadLevel("GameOver");
      break;

     case LevelChangeType.CHANGE_Victory:
      m_lostToDeath = false;
      Application.LoadLevel("GameOver");
      break;

    // All three return to the title through the same fade.
    case LevelChangeType.CHANGE_PostVictory:
    case LevelChangeType.CHANGE_PostGameOver:
    case LevelChangeType.CHANGE_QuitToTitle:
      StartCoroutine("TransitionToTitle");
      break;

    case LevelChangeType.CHANGE_QuitGame:
      Application.Quit();
      break;

    // Guarded like NextLevel.
    case LevelChangeType.CHANGE_Restart:
      if (!m_inTransition)
      {
        m_inTransition = true;
        StartCoroutine("Restart");
      }
      break;

    default:
      Debug.LogError("Change Level Called For Unknown Reason: " + a_reason);
      break;
    }
  }

  #region Level Change CoRoutines
  /******************************************************************/
  /*!
  \brief
    Waits a second, fades the camera out, then loads the game level

  \param nothing
  \return an IEnumerator for pausing this coroutine
  */
  /******************************************************************/
  IEnumerator StartNewGame()
  {
    // Timeline: wait 1 second, fade for 3, stop music 2.25 seconds in, and load when the fade
    // ends, 4 seconds after the call.
    yield return new WaitForSeconds(1.0f);
    Camera.main.GetComponent<Fade>().FadeOut(3f, null, 0.0f, true);
    yield return new WaitForSeconds(2.25f);
    SoundManager.StopBGMAudio();
    yield return new WaitForSeconds(0.75f);
    Application.LoadLevel("GameLevel");
  }

  IEnumerator StartTutorial()
  {
    yield return new WaitForSeconds(1.0f);
    Camera.main.GetComponent<Fade>().FadeOut(3f, null, 0.0f, true);
    // The music stops at the end of the full 3-second fade, just before the load.
    yield return new WaitForSeconds(3.0f);
    SoundManager.StopBGMAudio();
    Application.LoadLevel("Tutorial");
  }

  /******************************************************************/
  /*!
  \brief
    Call this to fade the camera out and transition into the next level

  \param nothing
  \return an IEnumerator for pausing this coroutine
  */
  /******************************************************************/
  IEnumerator ChangeToNextLevel()
  {
    // Every non-null slot is put into RoomTransition for the length of the fade.
    for (int i = 0; i < m_activePlayers.Length; ++i)
    {
      if (m_activePlayers[i] != null && m_activePlayers[i].GetComponent<Character>() != null)
      {
        m_activePlayers[i].GetComponent<Character>().StateMachine.ChangeState(
          CharacterStateMachine.CharacterState.STATE_RoomTransition);
      }
    }
    Camera.main.GetComponent<Fade>().FadeOut(3f, null, 0.0f, true);
    yield return new WaitForSeconds(2.25f);
    SoundManager.StopBGMAudio();
    yield return new WaitForSeconds(0.75f);

    // The level manager is shut down before the scene load.
    m_levelManager.Shutdown();

    // With m_currLevel 9, 10 exceeds 9 and the run ends as a win; with 8, GameLevel loads and
    // raises it to 9.
    if (m_currLevel + 1 > MAX_LEVEL)
    {
      m_gameState = GameState.STATE_Transitioning;
      m_lostToDeath = false;
      Application.LoadLevel("GameOver");
    }
    else
    {
      m_gameState = GameState.STATE_Transitioning;
      Application.LoadLevel("GameLevel");
    }
  }

  /******************************************************************/
  /*!
  \brief
    Transitions out of a level, going into the main menu

  \param nothing
  \return an IEnumerator for pausing this coroutine
  */
  /******************************************************************/
  IEnumerator TransitionToTitle()
  {
    // Unpausing first restores a time scale of 1; WaitForSeconds counts scaled time, and at scale
    // 0 it would never end.
    if (m_gamePaused)
    {
      PauseGame(false);
    }
    
    m_gameState = GameState.STATE_Transitioning;
    // Faster than level changes: a 2-second fade, music stops at 1.25 seconds, and the load comes
    // at 2.
    Camera.main.GetComponent<Fade>().FadeOut(2.0f, null, 0.0f, true);
    yield return new WaitForSeconds(1.25f);
    SoundManager.StopBGMAudio();
    yield return new WaitForSeconds(0.75f);

    Application.LoadLevel("Title");
  }

  /******************************************************************/
  /*!
  \brief
    Transitions out of a level to restart from level zero

  \param nothing
  \return an IEnumerator for pausing this coroutine
  */
  /******************************************************************/
  IEnumerator Restart()
  {
    m_gameState = GameState.STATE_Transitioning;
    Camera.main.GetComponent<Fade>().FadeOut(2.0f, null, 0.0f, true);
    yield return new WaitForSeconds(1.25f);
    SoundManager.StopBGMAudio();
    yield return new WaitForSeconds(0.75f);

    // Level 0 makes the GameLevel branch call ResetGame and respawn players; the equip flags are
    // cleared here because that branch does not clear them.
    m_currLevel = 0;
    m_equippedAspectThisRun = false;
    m_equippedWeaponThisRun = false;
    m_equippedSpellThisRun  = false;
    Application.LoadLevel("GameLevel");
  }

  #endregion

  #endregion

  #region Game Control
  /******************************************************************/
  /*!
  \brief
    Sets the game speed to a specific value for some seconds then back to normal

  \return nothing
  */
  /******************************************************************/
  public void SetTimeScale(float a_scale, float a_time = 1.0f)
  {
    // A duration of 0 or less leaves this scale in place until something else sets it.
    Time.timeScale = a_scale;
    if (a_time > 0.0f)
    {
      // Each call starts its own coroutine, and whichever finishes first sets the scale back to 1.
      StartCoroutine("UpdateTimeScale", a_time);
    }
  }

  /******************************************************************/
  /*!
  \brief
    Sets the game speed to a specific value for some seconds then back to normal

  \return an IEnumerator
  */
  /******************************************************************/
  IEnumerator UpdateTimeScale(float a_time)
  {
    float _timer = 0.0f;
    bool _firstFrame = true;

    // The loop bound is scaled by the current timeScale while the timer adds scaled deltaTime, so
    // the wait lasts about a_time real seconds only while the scale stays fixed; for example, a
    // scale of 0.25 and a_time of 1 ends after 0.25 game seconds, which is about one real second.
    // If the scale is 0 while the game is not paused, the bound is 0, so the loop exits at once and
    // restores normal speed. While the game is paused the loop keeps waiting.
    while (m_gamePaused || _timer < a_time * Time.timeScale)
    {
      // The first pass yields without adding time, so the frame that set the scale is not counted.
      if (_firstFrame)
      {
        _firstFrame = false;
        yield return null;
      }
      else
      {
        _timer += Time.deltaTime;
        yield return null;
      }
    }
    // Always restores 1.0, not the scale that was in place before.
    Time.timeScale = 1.0f;
  }

  /******************************************************************/
  /*!
  \brief
    Pauses the game based on the bool being passed

  \param a_pause: Is the game paused or not
  \return nothing
  */
  /******************************************************************/
  public void PauseGame(bool a_pause)
  {
    m_gamePaused = a_pause;

    // Pausing plays the sound and sets the flag; the following unpause is silent and clears the
    // flag 0.01 seconds later, so the next pause plays it again.
    if (!m_clipOpenMenuPlayed)
    {
      PlayClipOpenSFX();
    }

    if (m_gamePaused)
    {
      // A time scale of 0 freezes scaled timers and physics; controller rumble is also turned off
      // for every player.
      Time.timeScale = 0.0f;
      SoundManager.PauseAudio();

      m_clipOpenMenuPlayed = true;

      if (m_activePlayers != null)
      {
        for (int i = 0; i < m_numPlayers; ++i)
        {
          if (m_activePlayers[i] != null && 
            m_activePlayers[i].GetComponent<Character>() != null &&
            m_activePlayers[i].GetComponent<Character>().StateMachine != null)
          {
            m_activePlayers[i].GetComponent<Character>().StateMachine.Rumble = false;
          }
        }
      }
    }
    else
    {
      Time.timeScale = 1.0f;
      SoundManager.UnpauseAudio();
      // Invoke counts scaled time, which is back at 1 here.
      Invoke("WaitToMakeMenuPlayedBoolFalse", 0.01f);
    }
  }
  #endregion

  #region Player Resurrect/Dead
  /******************************************************************/
  /*!
  \brief
    If a player dies, call this function to spawn the dead character
    or start the game over countdown

  \param nothing
  \return nothing
  */
  /******************************************************************/
  public void PlayerDead(Player a_player)
  {
    // Counted before the check below, so m_deadPlayers includes this player.
    m_deadPlayers++;

    // The dying player is excluded from the count: with one player this gives 0 and starts
    // GameOver; with a living partner it gives 1 and leaves a dead character to revive.
    if (LivingPlayers(a_player) == 0)
    {
      StartCoroutine("GameOver");
    }
    else 
    {
      if (m_deadCharacter != null)
      {
        m_deadCharacter.ClearDeadCharacter(true);
        m_deadCharacter = null;
      }

      // Any earlier dead character is cleared first, so only one can be pending.
      m_deadCharacter = new DeadCharacter(transform, a_player);
    }
  }

  public void ResurrectPlayer(Vector3 a_position, ResurrectionAltar a_alter)
  {
    // Does nothing without a pending dead character.
    if (m_deadCharacter != null)
    {
      m_deadPlayers--;

      //find null player
      for (int i = 0; i < m_numPlayers; ++i)
      {
        // Refills the first slot whose player object was destroyed.
        if (m_activePlayers[i] == null)
        {
          m_activePlayers[i] =
            Instantiate(m_players[m_playerIndices[i]],
                        Vector3.zero,
                        Quaternion.identity) as GameObject;

          Player player = m_activePlayers[i].GetComponent<Player>();
          player.PlayerNum = i + 1;
          player.ControllerType = m_playerInputs[i];

          // The partner is found with (i+1)%2: slot 0 pairs with 1, and 1 with 0.
          StartCoroutine(m_deadCharacter.Resurrect(player,
            m_activePlayers[(i+1)%2].GetComponent<Player>(),
            a_position));
          
          SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_KaliBody);

          break;
        }
      }

      // The dead character and the altar are used up even if no empty slot was found.
      m_deadCharacter = null;
      a_alter.DestroyAltar();
    }
  }

  IEnumerator GameOver()
  {
    // Timeline: screenshot at 0.3 seconds, a 5-second fade from 2.0, music stops at 6.25, and the
    // game-over change comes at 7.0.
    yield return new WaitForSeconds(0.3f);
    TakeSnapshot();
    yield return new WaitForSeconds(1.7f);
    Camera.main.GetComponent<Fade>().FadeOut(5f, null, 0.0f, true);
    yield return new WaitForSeconds(4.25f);
    SoundManager.StopBGMAudio();
    yield return new WaitForSeconds(0.75f);

    ChangeLevel(GameManager.LevelChangeType.CHANGE_GameOver);
  }
  #endregion

  #region Audio
  /// <summary>
  /// Invoked 0.01 seconds after an unpause to re-enable the menu-open sound.
  /// </summary>
  private void WaitToMakeMenuPlayedBoolFalse()
  {
    m_clipOpenMenuPlayed = false;
  }
  
  private void PlayClipOpenSFX()
  {
    SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuOpen);
  }

  #endregion

  #region IEnumerators

  /// <summary>
  /// Starts Snapshot; the GameOver coroutine calls it for the death screenshot.
  /// </summary>
  public void TakeSnapshot()
  {
    StartCoroutine("Snapshot");
  }

  IEnumerator Snapshot()
  {
    // The HUD is hidden for the captured frame and shown again afterwards.
    m_guiManager.DeactivateScreenHUD();
    yield return new WaitForEndOfFrame();
    // Written to DEATH_SHOT_STRING under the persistent data path; each capture replaces the last.
    Application.CaptureScreenshot(Application.persistentDataPath +
      GameManager.DEATH_SHOT_STRING);
    m_guiManager.ActivateScreenHUD();
  }

  IEnumerator PreLoad()
  {
    // Sets the fade alpha to 1 and shows the loading icon while assets load.
    Camera.main.GetComponent<Fade>().AlphaLevel = 1.0f;
    m_guiManager.ShowLoadingIcon = true;

    //Instantiate the pool particles
    yield return StartCoroutine(ParticleManager.InstantiateAll());

    // Each prefab spawns 25 units along world forward from the camera's position, is destroyed
    // after 0.01 seconds, and yields a frame before the next one.
    for (int i = 0; i < m_preLoadMeshes.Length; ++i)
    {
      Destroy(Instantiate(m_preLoadMeshes[i],
          Camera.main.transform.position + Vector3.forward * 25.0f,
          Quaternion.identity), 0.01f);
      yield return null;
    }
  }
  #endregion

  #region Helpers
  /// <summary>
  /// Lets code that is not itself a component run a coroutine on this persistent object.
  /// </summary>
  public void CoroutineStarter(IEnumerator a_coroutine)
  {
    StartCoroutine(a_coroutine);
  }

  /// <summary>
  /// With spawned players, counts existing Player slots other than a_player; with no array, it
  /// returns m_numPlayers - m_deadPlayers instead, for example 2 - 1 = 1.
  /// </summary>
  public int LivingPlayers(Player a_player = null)
  {
    if (m_activePlayers != null)
    {
      int total = 0;
      for (int i = 0; i < m_numPlayers; ++i)
      {
        if (m_activePlayers[i] != null &&
            m_activePlayers[i].GetComponent<Player>() != null &&
            m_activePlayers[i].GetComponent<Player>() != a_player)
        {
          total++;
        }
      }
      return total;
    }

    return m_numPlayers - m_deadPlayers;
  }

  /// <summary>
  /// Needs m_activePlayers built; stops at the first joystick user and records the joystick count
  /// at that moment.
  /// </summary>
  public void ResetCheckForJoystickDisconnect()
  {
    m_checkForJoystickDisconnect = false;
    for (int i = 0; i < m_numPlayers; ++i)
    {
      if (m_activePlayers[i] != null &&
        m_activePlayers[i].GetComponent<Player>() != null)
      {
        if (m_activePlayers[i].GetComponent<Player>().ControllerType == InputType.INPUT_JoystickOne ||
          m_activePlayers[i].GetComponent<Player>().ControllerType == InputType.INPUT_JoystickTwo)
        {
          m_checkForJoystickDisconnect = true;
          m_numberOfJoysticks = Input.GetJoystickNames().Length;
          return;
        }
      }
    }
  }

  #endregion

  #region Accessors/Mutators
  /// <summary>
  /// The setter replaces the whole array that spawning, death and resurrection use.
  /// </summary>
  public GameObject[] ActivePlayers
  {
    get
    {
      return m_activePlayers;
    }
    set
    {
      m_activePlayers = value;
    }
  }

  public GameObject[] AllPlayers
  {
    get
    {
      return m_players;
    }
  }

  /// <summary>
  /// Returns the array itself, so callers set the prefab choice for each slot in place.
  /// </summary>
  public int[] PlayerIndices
  {
    get
    {
      return m_playerIndices;
    }
  }

  public InputType[] PlayerInputs
  {
    get
    {
      return m_playerInputs;
    }
  }

  /// <summary>
  /// Must be set before players spawn; arrays and loops size themselves from it.
  /// </summary>
  public int NumPlayers
  {
    get
    {
      return m_numPlayers;
    }
    set
    {
      m_numPlayers = value;
    }
  }

  public int DeadPlayers
  {
    get
    {
      return m_deadPlayers;
    }
  }

  /// <summary>
  /// Null after ResetGame until players spawn again.
  /// </summary>
  public BossType[] InvalidPlayerBosses
  {
    get
    {
      return m_invalidPlayerBosses;
    }
  }

  /// <summary>
  /// The GameLevel branch increments this on load, so a value set here is one below the level that
  /// loads next.
  /// </summary>
  public int LevelNum
  {
    get
    {
      return m_currLevel;
    }
    set
    {
      m_currLevel = value;
    }
  }

  public LevelManager Level
  {
    get
    {
      return m_levelManager;
    }
  }

  public GUIManager GUI
  {
    get
    {
      return m_guiManager;
    }
  }

  public bool GamePaused
  {
    get
    {
      return m_gamePaused;
    }
  }

  /// <summary>
  /// Writes through this setter are dropped while the state is locked.
  /// </summary>
  public GameState State
  {
    get
    {
      return m_gameState;
    }
    set
    {
      if (!GameStateIsLocked)
      {
        m_gameState = value;
      }
    }
  }

  public bool GameStateIsLocked
  {
    get
    {
      return m_gameStateIsLocked;
    }
    set
    {
      m_gameStateIsLocked = value;
    }
  }

  public bool LostToDeath
  {
    get
    {
      return m_lostToDeath;
    }
  }

  public bool EquippedAspectThisRun
  {
    get
    {
      return m_equippedAspectThisRun;
    }
    set
    {
      m_equippedAspectThisRun = value;
    }
  }

  public bool EquippedWeaponThisRun
  {
    get
    {
      return m_equippedWeaponThisRun;
    }
    set
    {
      m_equippedWeaponThisRun = value;
    }
  }

  public bool EquippedSpellThisRun
  {
    get
    {
      return m_equippedSpellThisRun;
    }
    set
    {
      m_equippedSpellThisRun = value;
    }
  }

  public GameDifficulty Difficulty
  {
    get
    {
      return m_difficulty;
    }
    set
    {
      m_difficulty = value;
    }
  }
  #endregion
}
