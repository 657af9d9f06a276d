/*
 * Runs the game's front-end menus in one MonoBehaviour: a logo intro, the title menu, two-player
 * character select, options (with credits and save deletion), difficulty select and online
 * leaderboards. m_currentScreen acts as a state machine. Update sends each frame to that screen's
 * input handler and OnGUI to its matching immediate-mode draw method. Most screen changes go
 * through ChangeTitleScreen, which resets every screen's state and then either switches at once or
 * runs a logo dissolve coroutine first. Seven display models per player slide between spawn and
 * display points, and the final picks, devices, player count and difficulty are written into the
 * GameManager before a level change is requested.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each screen debounces input with its own flag and timer, and mouse hover is mapped onto the
/// keyboard highlight through GUI tooltips. A maintainer adding a screen needs an enum member, an
/// Update case, an OnGUI case and a reset block in ChangeTitleScreen.
/// </summary>
public class TitleScreen : MonoBehaviour
{
    /// <summary>
    /// Per-character menu entry: pairs a spawned Player with its two icons and its grid slot, and
    /// answers the layout, text and lock questions for the draw and input code. It is a struct
    /// stored in m_characterSelections, so writes such as m_characterSelections[i].selected = false
    /// change the array element in place, while the same write on a copy held in a local would
    /// leave the array unchanged.
    /// </summary>
    private struct CharacterSelect
    {
        /// <summary>
        /// True while either player has locked this character in. CanSelect then refuses it, which
        /// keeps both players from picking the same character. It is cleared on cancel and when
        /// ChangeTitleScreen leaves the difficulty screen.
        /// </summary>
        public bool selected;

        /// <summary>
        /// Element 0 is the unlocked icon and element 1 the locked one, in the order the
        /// constructor stores them.
        /// </summary>
        private Texture2D[] icons;
        /// <summary>
        /// Grid slot 0..6. It picks the case in the three position methods, each of which throws
        /// for any other value.
        /// </summary>
        private int index;
        /// <summary>
        /// The Player component of player one's display copy, read for the name, the texts, the
        /// aspect slot counts and the unlock state.
        /// </summary>
        private Player character;

        /// <summary>
        /// Every entry starts unselected. a_index must be 0..6 for the position methods to return a
        /// rectangle.
        /// </summary>
        public CharacterSelect(Texture2D a_unlockedIcon, Texture2D a_lockedIcon, int a_index, Player a_character)
        {
            icons = new Texture2D[2] { a_unlockedIcon, a_lockedIcon };
            index = a_index;
            character = a_character;
            selected = false;
        }

        /// <summary>
        /// Selectable only when the character is unlocked and not already taken by the other
        /// player. Lock-in, the icon choice and the tutorial's choice of character all rely on
        /// this.
        /// </summary>
        public bool CanSelect()
        {
            if (IsLocked() || selected)
            {
                return false;
            }

            return true;
        }

        /* Icon Functions */
        public Texture2D GetCharacterIcon()
        {
            // A character already taken by the other player also shows the locked icon, because
            // CanSelect is false for it as well.
            if (CanSelect())
            {
                return icons[0];
            }    

            return icons[1];
        }

        /* Icon Positions */
        public Rect GetCharacterIconPosition()
        {
            // Icons are squares with a side of 15% of screen height, set in three rows: slots 0
            // and 1 on top, 2, 3 and 4 in the middle, and 5 and 6 at the bottom, with gaps of 5%
            // of screen width. At 1920x1080 the side is 162 and topRowStart is 960 - 162 - 48 =
            // 750, so the top pair spans 750..912 and 1008..1170, symmetric about x = 960.
            float iconSize = 0.15f * Screen.height;
            float topRowStart = 0.5f * Screen.width - iconSize - 0.025f * Screen.width;
            // The middle row holds three icons, so it starts one and a half icons plus one gap
            // left of centre. At 1920x1080 that is 960 - 243 - 96 = 621, which puts the icons at
            // 621, 879 and 1137; the middle one spans 879..1041 around x = 960.
            float middleRowStart = 0.5f * Screen.width - 1.5f * iconSize - 0.05f * Screen.width;
            switch (index)
            {
                case 0:
                    return new Rect(topRowStart, 0.37f * Screen.height, iconSize, iconSize);
                case 1:
                    return new Rect(topRowStart + 0.05f * Screen.width + iconSize, 0.37f * Screen.height, iconSize, iconSize);
                case 2:
                    return new Rect(middleRowStart, 0.57f * Screen.height, iconSize, iconSize);
                case 3:
                    return new Rect(middleRowStart + 0.05f * Screen.width + iconSize, 0.57f * Screen.height, iconSize, iconSize);
                case 4:
                    return new Rect(middleRowStart + 0.1f * Screen.width + 2.0f * iconSize, 0.57f * Screen.height, iconSize, iconSize);
                case 5:
                    return new Rect(topRowStart, 0.77f * Screen.height, iconSize, iconSize);
                case 6:
                    return new Rect(topRowStart + 0.05f * Screen.width + iconSize, 0.77f * Screen.height, iconSize, iconSize);
                // Only slots 0..6 have a position, so TOTAL_CHARACTERS and this switch must agree.
                default:
                    throw new Exception("Character index out of bounds for Character Selector");
            }
        }
        public Rect GetPlayerOneSelectorPosition()
        {
            // Player one's marker sits just above its icon and is centred on it horizontally. At
            // 1920x1080 the marker is 96 by 64.8 and topRowStart = 960 - 48 - 33 - 96 = 783. The
            // marker therefore spans 783..879 with centre 831, the same centre as icon 0 at
            // 750..912.
            float selectorWidth = 0.05f * Screen.width;
            float selectorHeight = 0.06f * Screen.height;
            float iconSize = 0.15f * Screen.height;
            float topRowStart = 0.5f * Screen.width - 0.025f * Screen.width - 0.5f * (iconSize - selectorWidth) - selectorWidth;
            // The middle row uses the same centring: 960 - 81 - 96 - 33 - 96 = 654, so the marker
            // spans 654..750 over icon 2 at 621..783, both centred at 702.
            float middleRowStart = 0.5f * Screen.width - 0.5f * iconSize - 0.05f * Screen.width - 0.5f * (iconSize - selectorWidth) - selectorWidth;
            switch (index)
            {
                case 0:
                    // Vertically the marker is centred in a band 7% of screen height tall that
                    // starts 7% above the icon row. At 1080 high: 0.30 * 1080 + 0.5 * (75.6 -
                    // 64.8) = 329.4, ending at 394.2, just above the top-row icons at 399.6.
                    return new Rect(topRowStart, 0.30f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 1:
                    return new Rect(topRowStart + 0.05f * Screen.width + iconSize, 0.30f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 2:
                    return new Rect(middleRowStart, 0.5f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 3:
                    return new Rect(middleRowStart + 0.05f * Screen.width + iconSize, 0.5f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 4:
                    return new Rect(middleRowStart + 0.1f * Screen.width + 2.0f * iconSize, 0.5f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 5:
                    return new Rect(topRowStart, 0.7f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 6:
                    return new Rect(topRowStart + 0.05f * Screen.width + iconSize, 0.7f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                default:
                    throw new Exception("Character index out of bounds for Player One Character Selector");
            }
        }
        /// <summary>
        /// Horizontal placement is the same as for player one, but each band starts 22% of screen
        /// height lower, just below the icon. Both markers can therefore show on the same icon at
        /// once without overlapping.
        /// </summary>
        public Rect GetPlayerTwoSelectorPosition()
        {
            float selectorWidth = 0.05f * Screen.width;
            float selectorHeight = 0.06f * Screen.height;
            float iconSize = 0.15f * Screen.height;
            float topRowStart = 0.5f * Screen.width - 0.025f * Screen.width - 0.5f * (iconSize - selectorWidth) - selectorWidth;
            float middleRowStart = 0.5f * Screen.width - 0.5f * iconSize - 0.05f * Screen.width - 0.5f * (iconSize - selectorWidth) - selectorWidth;
            switch (index)
            {
                case 0:
                    // At 1080 high this gives 0.52 * 1080 + 5.4 = 567, just under the top-row
                    // icons, which end at 0.37 * 1080 + 162 = 561.6.
                    return new Rect(topRowStart, 0.52f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 1:
                    return new Rect(topRowStart + 0.05f * Screen.width + iconSize, 0.52f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 2:
                    return new Rect(middleRowStart, 0.72f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 3:
                    return new Rect(middleRowStart + 0.05f * Screen.width + iconSize, 0.72f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 4:
                    return new Rect(middleRowStart + 0.1f * Screen.width + 2.0f * iconSize, 0.72f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 5:
                    return new Rect(topRowStart, 0.92f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                case 6:
                    return new Rect(topRowStart + 0.05f * Screen.width + iconSize, 0.92f * Screen.height + 0.5f * (0.07f * Screen.height - selectorHeight), selectorWidth, selectorHeight);
                default:
                    throw new Exception("Character index out of bounds for Player Two Character Selector");
            }
        }

        /* Character Text */
        public string GetCharacterName()
        {
            return character.CharacterName;
        }
        public string GetCharacterDescription()
        {
            return character.GetPlayerDescriptionText();
        }
        public string GetCharacterFlavor()
        {
            return character.GetPlayerFlavorText();
        }
        /// <summary>
        /// Formats the WeaponAspectSlots, PlayerAspectSlots and SpellAspectSlots counts with fixed
        /// spacing. DrawCharacterSelectGUI measures this exact string to place its second aspect
        /// icon, so changing the spacing moves that icon.
        /// </summary>
        public string GetCharacterAspectSlots()
        {
            return String.Format("  {0}   {1}   {2}", character.WeaponAspectSlots, character.PlayerAspectSlots, character.SpellAspectSlots);
        }
        public string GetCurrentGodDescription()
        {
            return character.GetCurrentGodDesciptionText();
        }

        /* State Query Functions */
        public bool IsLocked()
        {
            // Locked means PlayerUnlocked returned false, which reads the saved flags unless the
            // unlock-all config switch is set.
            return !PlayerUnlocked(character);
        }
        public bool IsCurrentGod()
        {
            // Only after the game has been beaten can a character be the current god: the one
            // whose PlayerType pairs with the BossType that StoryManager reports as the astral
            // boss. Any other PlayerType, or an unbeaten game, returns false.
            if (PersistentManager.GetGameDefeated())
            {
                switch (character.TypeOfPlayer)
                {
                    case PlayerType.PLAYER_Memnon:
                        if (StoryManager.GetAstralBoss() == BossType.BOSS_Memnon)
                        {
                            return true;
                        }
                        return false;
                    case PlayerType.PLAYER_Theseus:
                        if (StoryManager.GetAstralBoss() == BossType.BOSS_Theseus)
                        {
                            return true;
                        }
                        return false;
                    case PlayerType.PLAYER_Gilgamesh:
                        if (StoryManager.GetAstralBoss() == BossType.BOSS_Gilgamesh)
                        {
                            return true;
                        }
                        return false;
                    case PlayerType.PLAYER_Chulainn:
                        if (StoryManager.GetAstralBoss() == BossType.BOSS_Chulainn)
                        {
                            return true;
                        }
                        return false;
                    case PlayerType.PLAYER_Ghat:
                        if (StoryManager.GetAstralBoss() == BossType.BOSS_Ghat)
                        {
                            return true;
                        }
                        return false;
                    case PlayerType.PLAYER_Midas:
                        if (StoryManager.GetAstralBoss() == BossType.BOSS_Midas)
                        {
                            return true;
                        }
                        return false;
                    case PlayerType.PLAYER_Hanuman:
                        if (StoryManager.GetAstralBoss() == BossType.BOSS_Hanuman)
                        {
                            return true;
                        }
                        return false;
                    default:
                        return false;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Number of entries in the title menu. Indices 0..3 select from TITLE_STRINGS and from the
    /// cases in CheckTitleInput and DrawTitleGUI. The leaderboard entry uses index -1 and is not
    /// counted here.
    /// </summary>
    private const int TOTAL_TITLE_OPTIONS = 4;
    /// <summary>
    /// An instance field initialized when the component is created, so Localize.String is called
    /// once at that point and the stored labels are reused every frame afterwards.
    /// </summary>
    private readonly string[] TITLE_STRINGS = new string[TOTAL_TITLE_OPTIONS]
    {
        Localize.String("START GAME"), Localize.String("TUTORIAL"), Localize.String("OPTIONS"), Localize.String("QUIT")
    };
    /// <summary>
    /// Must match the grid slots 0..6, the length of the unlocked and locked icon arrays, and the
    /// number of GameManager.AllPlayers entries that InitializeCharacterSelect spawns.
    /// </summary>
    private const int TOTAL_CHARACTERS = 7;

    /// <summary>
    /// Debounce interval in seconds, shared by every screen: after an accepted input, the screen
    /// ignores input until this much frame time has accumulated. It is also the iTween move time
    /// for the character models, so a slide finishes at about the moment input reopens.
    /// </summary>
    private const float TIME_TILL_RESET_INPUT_ACCEPT = 0.25f;

    public GameObject m_logo;
    /// <summary>
    /// Used as the amplitude of the logo bob. Update sets the logo's y to its start y plus sin(time
    /// * m_bounceTime) * m_bounceSpeed.
    /// </summary>
    public float m_bounceSpeed;
    /// <summary>
    /// Multiplies real time inside the sine in Update, so it sets how fast the logo bobs rather
    /// than how far.
    /// </summary>
    public float m_bounceTime;
    /// <summary>
    /// Captured in Start. The bob oscillates around this y, so the logo stays centred on its
    /// starting height rather than drifting.
    /// </summary>
    private Vector3 m_logoInitialPosition;
    
    /// <summary>
    /// Change per second of the logo shader's _Dissolve value. The intro takes about 1 / 0.36 = 2.8
    /// seconds to go from 0 to 1, and DissolveOutLogo runs at twice this rate.
    /// </summary>
    private const float LOGO_DISSOLVE_SPEED = 0.36f;

    public Texture2D m_aspectIcon;
    public Texture2D m_selectorIcon;
    /// <summary>
    /// Shared GUIStyles assigned in the Inspector. The draw methods overwrite their font size,
    /// colour, alignment and background on each use, so every label must set whatever it depends on
    /// rather than inherit it from an earlier draw.
    /// </summary>
    public GUIStyle m_titleStyle;
    public GUIStyle m_textStyle;
    public GUIStyle m_selectorStyle;

    /// <summary>
    /// Models rest at the spawn points and slide to the move-to points when highlighted. Each
    /// player has its own pair, so both highlighted characters can be shown at once.
    /// </summary>
    public Transform m_playerOneSpawnPoint;
    public Transform m_playerOneMoveToPoint;
    public Transform m_playerTwoSpawnPoint;
    public Transform m_playerTwoMoveToPoint;
    /// <summary>
    /// One display copy of each character per player, indexed like m_characterSelections. Player
    /// two's copies are mirrored.
    /// </summary>
    private GameObject[] m_playerOneModels;
    private GameObject[] m_playerTwoModels;

    public Texture2D m_characterInfoBackground;
    public Texture2D m_characterInfoBorder;
    /// <summary>
    /// Indexed by grid slot 0..6 in the same order as GameManager.AllPlayers.
    /// m_characterSelectorIcons needs at least two entries: index 0 is player one's marker and
    /// index 1 is player two's.
    /// </summary>
    public Texture2D[] m_characterUnlockedIcons;
    public Texture2D[] m_characterLockedIcons;
    public Texture2D[] m_characterSelectorIcons;
    /// <summary>
    /// Created in Start rather than assigned in the Inspector; their backgrounds are swapped while
    /// drawing.
    /// </summary>
    private GUIStyle m_characterInfoStyle;
    private GUIStyle m_characterIconStyle;
    private GUIStyle m_characterSelectorStyle;
    /// <summary>
    /// One entry per grid slot. Built by InitializeCharacterSelect and rebuilt after save data is
    /// deleted.
    /// </summary>
    private CharacterSelect[] m_characterSelections;
    /// <summary>
    /// Slot that each player currently highlights. It moves with keys and hover before the player
    /// locks in, and selects the model shown and the info panel text.
    /// </summary>
    private int m_playerOneCurrentSelection;
    private int m_playerTwoCurrentSelection;
    /// <summary>
    /// Player one's device is the one that confirmed START GAME. A joining player two gets a
    /// different device.
    /// </summary>
    private InputType m_playerOneInputType;
    private InputType m_playerTwoInputType;
    /// <summary>
    /// True while a player is still choosing and false once that player locks in. Player two also
    /// starts false and becomes true only when a second device joins.
    /// </summary>
    private bool m_playerOneActive;
    private bool m_playerTwoActive;
    /// <summary>
    /// Per-player debounce flags with their timers. Each flag is cleared after an action and set
    /// again once its timer reaches TIME_TILL_RESET_INPUT_ACCEPT, so the two players move
    /// independently.
    /// </summary>
    private bool m_characterSelectAcceptingInputOne;
    private bool m_characterSelectAcceptingInputTwo;
    private float m_acceptingInputOneTimer;
    private float m_acceptingInputTwoTimer;
    /// <summary>
    /// Locked-in slot, or -1 when the player has not locked in. It is separate from the current
    /// selection, which only tracks the highlight.
    /// </summary>
    private int m_playerOneSelection;
    private int m_playerTwoSelection;
    /// <summary>
    /// Set once both players are settled. CheckCharacterSelectInput returns at once while it is
    /// set.
    /// </summary>
    private bool m_characterSelectFinished;

    public Texture2D m_optionsBackgroundTexture;
    public Texture2D m_optionsBorderTexture;
    public Texture2D m_optionsSmallBorderTexture;
    /// <summary>
    /// Optional. When it is unset, the Credits entry does nothing.
    /// </summary>
    public MovieTexture m_creditsMovie;

    /// <summary>
    /// OPTION_None and OPTION_Max bound the list, but navigation never selects them.
    /// </summary>
    public enum OptionsSelection
    {
        OPTION_None,
        OPTION_Back,
        OPTION_Journal,
        OPTION_Settings,
        OPTION_Controls,
        OPTION_Credits,
        OPTION_Delete,
        OPTION_Max
    };
    /// <summary>
    /// Only OPTION_Back through OPTION_Delete are ever selected. Up and down wrap between those two
    /// members.
    /// </summary>
    private OptionsSelection m_currentOptionSelection;
    /// <summary>
    /// Options debounce flag and timer. The mouse buttons and the credits coroutines also close
    /// this flag.
    /// </summary>
    private bool m_acceptingOptionsInput;
    private float m_acceptingOptionsInputTimer;
    /// <summary>
    /// While true, CheckOptionsInput only watches for the credits to end, and DrawOptionsGUI draws
    /// the movie instead of the menu.
    /// </summary>
    private bool m_playingCredits;
    /// <summary>
    /// The tooltip names "Confirm" and "Decline" are turned back into these members in
    /// DrawOptionsGUI by adding the DELETE_ prefix.
    /// </summary>
    public enum DeleteConfirmation
    {
        DELETE_Confirm,
        DELETE_Decline
    };
    private DeleteConfirmation m_currentDeleteSelection;
    /// <summary>
    /// While true, options input and hover drive the Decline/Confirm pair instead of the main list.
    /// </summary>
    private bool m_onDeleteConfirmation;

    private GameManager m_gameManager;
    /// <summary>
    /// The screens that Update and OnGUI dispatch on. SCREEN_None is the start-up wait, and
    /// SCREEN_Max is never assigned.
    /// </summary>
    public enum TitleScreens
    {
        SCREEN_None,
        SCREEN_PreTitle,
        SCREEN_Title,
        SCREEN_CharacterSelect,
        SCREEN_Options,
        SCREEN_DifficultySelect,
        SCREEN_Leaderboards,
        SCREEN_Max
    };
    /// <summary>
    /// Drives both Update and OnGUI. SCREEN_PreTitle also serves as the busy state, in which only
    /// the logo animates and no menu takes input.
    /// </summary>
    private TitleScreens m_currentScreen;
    /// <summary>
    /// 0..3 pick title menu entries. -1 is the leaderboard entry, which exists only when
    /// Config.s_steamBuild is set.
    /// </summary>
    private int m_currentTitleSelection;
    /// <summary>
    /// Title menu debounce flag and timer.
    /// </summary>
    private bool m_acceptingTitleInput;
    private float m_acceptingTitleInputTimer;

    /// <summary>
    /// False until the first InitializeCharacterSelect pass finishes. Later passes destroy and
    /// respawn the models instead of allocating arrays, and skip the fade-in.
    /// </summary>
    private bool m_initializedCharacters;

    /// <summary>
    /// Member order matters: the value is cast to GameManager.GameDifficulty by its underlying
    /// number when a game starts.
    /// </summary>
    private enum DifficultySelection
    {
        DIFF_Baby,
        DIFF_Normal,
        DIFF_Rage
    };
    /// <summary>
    /// Reset to Normal by every ChangeTitleScreen call. Keys and hover move it only within the
    /// range that the save progress allows.
    /// </summary>
    private DifficultySelection m_currentDifficulty;
    private bool m_acceptingDifficultyInput;
    private float m_acceptingDifficultyTimer;
    /// <summary>
    /// Set once a new game has been requested. It blocks all further difficulty input and clicks,
    /// so the level change is requested only once.
    /// </summary>
    private bool m_loadingGame;

    /// <summary>
    /// A separate style for leaderboard backgrounds and arrows, so setting them does not disturb
    /// the shared text style.
    /// </summary>
    private GUIStyle m_leaderStyle;
    /// <summary>
    /// Board whose entries are being shown or downloaded. The dash buttons and the on-screen arrows
    /// cycle it.
    /// </summary>
    private LeaderboardType m_currentLeaderboard;
    /// <summary>
    /// True once Leaderboards reports the current board as downloaded. Cleared whenever the board
    /// changes.
    /// </summary>
    private bool m_readyToReadBoard;
    /// <summary>
    /// Computed from the downloaded entry count at ten rows per page. m_currentPage runs from 1 up
    /// to this value.
    /// </summary>
    private int m_totalPages;
    private int m_currentPage;
    /// <summary>
    /// Set after 30 seconds without a finished download and cleared only by ChangeTitleScreen.
    /// While it is set, readiness is no longer read from Leaderboards and the error message is
    /// drawn.
    /// </summary>
    private bool m_failedDownload;
    /// <summary>
    /// Seconds spent waiting for the current download. Reaching 30 marks the download as failed.
    /// </summary>
    private float m_failedDownloadTimer;
    /// <summary>
    /// Leaderboard debounce flag and timer. Page and board changes from keys respect it; the
    /// on-screen arrow buttons act on every click.
    /// </summary>
    private bool m_acceptingLeaderInput;
    private float m_leaderInputTimer;

    private void Awake()
    {
        // Needs a scene object tagged "GameManager" that carries a GameManager component.
        // Everything else here reads GUI textures, player prefabs and game settings through it.
        m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Tints the logo with the TitleColor of the astral boss that StoryManager currently
        // reports.
        m_logo.renderer.material.SetColor("_Color", StoryManager.GetAstralBoss().TitleColor());

        m_loadingGame = false;

        // Achievements are checked only when Config.s_steamBuild is set.
        if (Config.s_steamBuild)
        {
            PersistentManager.AchievementChecker();
        }
    }

    // Use this for initialization
    void Start()
    {
        // Cleared before the coroutine starts, so its first pass allocates the arrays, spawns the
        // models in front of the camera, and ends with the camera fade-in.
        m_initializedCharacters = false;
        // Started by name, and it spans several frames. Menus become reachable only through
        // AfterFadeIn, which its first pass triggers at the very end, so the model and selection
        // arrays are complete before any menu input reads them.
        StartCoroutine("InitializeCharacterSelect");

        m_characterInfoStyle = new GUIStyle();
        m_characterInfoStyle.normal.background = m_characterInfoBackground;
        m_characterIconStyle = new GUIStyle();
        // Placeholder backgrounds. DrawCharacterSelectGUI swaps these styles' backgrounds for each
        // icon and each player every frame.
        m_characterIconStyle.normal.background = m_characterUnlockedIcons[0];
        m_characterSelectorStyle = new GUIStyle();
        m_characterSelectorStyle.normal.background = m_characterSelectorIcons[0];

        m_leaderStyle = new GUIStyle();

        // SCREEN_None holds everything until the GameManager's loading icon is gone; see the
        // SCREEN_None case in Update.
        m_currentScreen = TitleScreens.SCREEN_None;
        m_currentTitleSelection = 0;
        m_acceptingTitleInputTimer = 0.0f;
        m_currentOptionSelection = OptionsSelection.OPTION_Back;
        // The bob in Update oscillates around this starting y.
        m_logoInitialPosition = m_logo.transform.position;
        m_currentDeleteSelection = DeleteConfirmation.DELETE_Decline;
        m_onDeleteConfirmation = false;
    }

    /// <summary>
    /// Spawns one display model per character for each player, registers them as CharacterSelect
    /// entries, and paints locked characters black. It runs once from Start and again after save
    /// data is deleted. The second run first destroys the old models so that unlock state is
    /// re-read. It yields one frame per character, so a pass spans seven frames.
    /// </summary>
    private IEnumerator InitializeCharacterSelect()
    {
        if (!m_initializedCharacters)
        {
            // First pass only: the arrays are created once and reused by every later pass.
            m_playerOneModels = new GameObject[TOTAL_CHARACTERS];
            m_playerTwoModels = new GameObject[TOTAL_CHARACTERS];
            m_characterSelections = new CharacterSelect[TOTAL_CHARACTERS];
        }
        else
        {
            // A later pass replaces every model, so the old ones are destroyed before new ones are
            // spawned into the same slots.
            for (int i = 0; i < TOTAL_CHARACTERS; ++i)
            {
                Destroy(m_playerOneModels[i]);
                Destroy(m_playerTwoModels[i]);
            }
        }
        for (int i = 0; i < TOTAL_CHARACTERS; ++i)
        {
            if (!m_initializedCharacters)
            {
                // On the first pass, the models appear 15 units along world forward from the main
                // camera and are moved to their spawn points one frame later; later passes spawn
                // them at the spawn points directly. Player one's copies face 150 degrees about y
                // and player two's 210 degrees, mirror angles around 180.
                m_playerOneModels[i] = Instantiate(m_gameManager.AllPlayers[i], Camera.main.transform.position + Vector3.forward * 15.0f,
                                            Quaternion.Euler(new Vector3(0.0f, 150.0f, 0.0f))) as GameObject;

                m_playerTwoModels[i] = Instantiate(m_gameManager.AllPlayers[i], Camera.main.transform.position + Vector3.forward * 15.0f,
                                            Quaternion.Euler(new Vector3(0.0f, 210.0f, 0.0f))) as GameObject;
            }
            else
            {
                m_playerOneModels[i] = Instantiate(m_gameManager.AllPlayers[i], m_playerOneSpawnPoint.position,
                                            Quaternion.Euler(new Vector3(0.0f, 150.0f, 0.0f))) as GameObject;

                m_playerTwoModels[i] = Instantiate(m_gameManager.AllPlayers[i], m_playerTwoSpawnPoint.position,
                                            Quaternion.Euler(new Vector3(0.0f, 210.0f, 0.0f))) as GameObject;
            }

            // The CharacterSelect entry keeps player one's copy. Player two's copy is only
            // displayed and is never queried for text or lock state.
            Player player = m_playerOneModels[i].GetComponent<Player>();
            m_characterSelections[i] = new CharacterSelect(m_characterUnlockedIcons[i], m_characterLockedIcons[i], i, player);            

            // The display copies keep no InputManager or Movement component, so the only motion
            // they get is the iTween slides in this script.
            Destroy(m_playerOneModels[i].GetComponent<InputManager>());
            Destroy(m_playerOneModels[i].GetComponent<Movement>());

            Destroy(m_playerTwoModels[i].GetComponent<InputManager>());
            Destroy(m_playerTwoModels[i].GetComponent<Movement>());
            // A negative x scale mirrors player two's copy, so the two players' models appear as
            // mirror images of each other.
            m_playerTwoModels[i].transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);

            // One frame passes between spawning each character and repositioning it. Components
            // removed with Destroy are gone by the time execution resumes here.
            yield return null;

            if (!m_initializedCharacters)
            {
                m_playerOneModels[i].transform.position = m_playerOneSpawnPoint.position;
                m_playerTwoModels[i].transform.position = m_playerTwoSpawnPoint.position;
            }

            // Locked characters appear as black silhouettes. Every child renderer's _Color is set
            // to black, and where the shader has _PrimaryColor, the secondary, outline and
            // emissive colours are blacked out as well. Both players' copies get the same
            // treatment.
            if (!PlayerUnlocked(player))
            {
                Renderer[] renderers = m_playerOneModels[i].transform.GetComponentsInChildren<Renderer>();
                foreach (Renderer renderer in renderers)
                {
                    renderer.material.SetColor("_Color", Color.black);
                    if (renderer.material.HasProperty("_PrimaryColor"))
                    {
                        renderer.material.SetColor("_PrimaryColor", Color.black);
                        renderer.material.SetColor("_SecondaryColor", Color.black);
                        renderer.material.SetColor("_OutlineColor", Color.black);
                        renderer.material.SetColor("_EmisColor", Color.black);
                    }
                }

                renderers = m_playerTwoModels[i].transform.GetComponentsInChildren<Renderer>();
                foreach (Renderer renderer in renderers)
                {
                    renderer.material.SetColor("_Color", Color.black);
                    if (renderer.material.HasProperty("_PrimaryColor"))
                    {
                        renderer.material.SetColor("_PrimaryColor", Color.black);
                        renderer.material.SetColor("_SecondaryColor", Color.black);
                        renderer.material.SetColor("_OutlineColor", Color.black);
                        renderer.material.SetColor("_EmisColor", Color.black);
                    }
                }
            }
        }
        // Only the first pass fades the camera in. AfterFadeIn then starts the logo intro, which
        // eventually opens the title menu.
        if (!m_initializedCharacters)
        {
            Camera.main.GetComponent<Fade>().FadeIn(0.5f, AfterFadeIn, 0.0f, false);
        }
        // Both highlights reset to slot 0 and the finished flag is cleared after every pass,
        // including the one that follows a save deletion.
        m_playerOneCurrentSelection = 0;
        m_playerTwoCurrentSelection = 0;
        m_characterSelectFinished = false;
        m_initializedCharacters = true;
    }

    /// <summary>
    /// Callback handed to Fade.FadeIn. It starts the intro with a_fromStart true, which adds the
    /// initial 1.4-second pause and leaves the glow tint unchanged.
    /// </summary>
    private void AfterFadeIn()
    {
        StartCoroutine("AnimateIntro", true);
    }

    /// <summary>
    /// Fades the logo in by raising the shader's _Dissolve from its current value to 1, then opens
    /// the title menu. It holds SCREEN_PreTitle for the whole animation and stops DissolveOutLogo
    /// by name, so the two coroutines never change _Dissolve in opposite directions at once.
    /// </summary>
    private IEnumerator AnimateIntro(bool a_fromStart)
    {
        m_currentScreen = TitleScreens.SCREEN_PreTitle;
        StopCoroutine("DissolveOutLogo");

        Material logoShader = m_logo.GetComponent<Renderer>().material;
        // Starting from the shader's current value means a re-entry from another screen resumes
        // from wherever the dissolve stands, instead of jumping back to 0.
        float dissolve = logoShader.GetFloat("_Dissolve");
        // Requires the ASTRAL_Swirls/GlowContainer child with at least one renderer. The first
        // renderer's tint is used as the colour to blend from.
        Renderer[] glowMaterials = m_logo.transform.FindChild("ASTRAL_Swirls/GlowContainer").GetComponentsInChildren<Renderer>();
        Color tint = glowMaterials[0].material.GetColor("_TintColor");

        if (a_fromStart)
        {
            // Only the first intro waits 1.4 seconds; a return from another menu waits a single
            // frame.
            yield return new WaitForSeconds(1.4f);
        }
        else
        {
            yield return null;
        }

        while (dissolve < 1.0f)
        {
            // Accept or start skips the animation by jumping straight to 1. The MoveTowards below
            // keeps it at 1, and the loop ends after this iteration.
            if (InputManager.PressingAcceptAny() || InputManager.PressingStartAny())
            {
                dissolve = 1.0f;
            }

            // Moves at most 0.36 per second, so a full fade from 0 takes about 2.8 seconds of
            // frame time.
            dissolve = Mathf.MoveTowards(dissolve, 1.0f, Time.deltaTime * LOGO_DISSOLVE_SPEED);
            logoShader.SetFloat("_Dissolve", dissolve);
            // Only a re-entry blends the glow toward grey as the logo appears. The first intro
            // leaves the tint untouched.
            if (!a_fromStart)
            {
                for (int i = 0; i < glowMaterials.Length; ++i)
                {
                    glowMaterials[i].material.SetColor("_TintColor", Color.Lerp(tint, Color.grey, dissolve));
                }
            }
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);

        // A change from SCREEN_PreTitle to SCREEN_Title happens immediately and resets the title
        // highlight to START GAME with input closed.
        ChangeTitleScreen(TitleScreens.SCREEN_Title);
    }

    /// <summary>
    /// Fades the logo out at twice the intro rate, then switches to a_nextScreen. Setting
    /// SCREEN_PreTitle first closes input on the old screen at once, and stopping AnimateIntro
    /// keeps it from fading the logo back in during the transition.
    /// </summary>
    private IEnumerator DissolveOutLogo(TitleScreens a_nextScreen)
    {
        m_currentScreen = TitleScreens.SCREEN_PreTitle;
        StopCoroutine("AnimateIntro");
        m_acceptingTitleInput = false;

        Material logoShader = m_logo.GetComponent<Renderer>().material;
        float dissolve = logoShader.GetFloat("_Dissolve");
        Renderer[] glowMaterials = m_logo.transform.FindChild("ASTRAL_Swirls/GlowContainer").GetComponentsInChildren<Renderer>();
        Color tint = glowMaterials[0].material.GetColor("_TintColor");

        while (dissolve > 0.0f)
        {
            // From 1 this takes about 1 / 0.72 = 1.4 seconds. If the logo is already at 0, as when
            // returning from difficulty select, the loop is skipped and only the 0.3-second pause
            // remains.
            dissolve = Mathf.MoveTowards(dissolve, 0.0f, Time.deltaTime * LOGO_DISSOLVE_SPEED * 2.0f);
            logoShader.SetFloat("_Dissolve", dissolve);
            for (int i = 0; i < glowMaterials.Length; ++i)
            {
                // The glow blends toward black in step with the dissolve; at dissolve 0.25 it is
                // 75% of the way to black.
                glowMaterials[i].material.SetColor("_TintColor", Color.Lerp(tint, Color.black, 1.0f - dissolve));
            }
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);
        m_currentScreen = a_nextScreen;
        // Character select opens with player one's highlighted model sliding in. Player two's
        // model enters only when a second device joins.
        if (m_currentScreen == TitleScreens.SCREEN_CharacterSelect)
        {
            MovePlayerOneModelIn(m_playerOneCurrentSelection);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each screen's input handler runs only while that screen is current. SCREEN_PreTitle just
        // bobs the logo and takes no menu input.
        switch (m_currentScreen)
        {
            case TitleScreens.SCREEN_PreTitle:
                // realtimeSinceStartup is not scaled by Time.timeScale, so the bob keeps its speed
                // whatever the time scale is.
                m_logo.transform.position = new Vector3(m_logo.transform.position.x, (m_logoInitialPosition.y + Mathf.Sin(Time.realtimeSinceStartup * m_bounceTime) * m_bounceSpeed), m_logo.transform.position.z);
                break;
            case TitleScreens.SCREEN_Title:
                m_logo.transform.position = new Vector3(m_logo.transform.position.x, (m_logoInitialPosition.y + Mathf.Sin(Time.realtimeSinceStartup * m_bounceTime) * m_bounceSpeed), m_logo.transform.position.z);
                CheckTitleInput();
                break;
            case TitleScreens.SCREEN_CharacterSelect:
                CheckCharacterSelectInput();
                break;
            case TitleScreens.SCREEN_Options:
                CheckOptionsInput();
                break;
            case TitleScreens.SCREEN_DifficultySelect:
                CheckDifficltyInput();
                break;
            case TitleScreens.SCREEN_Leaderboards:
                UpdateLeaderboards();
                break;
            case TitleScreens.SCREEN_None:
                // Waits for the GameManager's loading icon to be hidden, then enters
                // SCREEN_PreTitle and sets the camera fade's AlphaLevel to 1.0.
                if (!m_gameManager.GUI.ShowLoadingIcon)
                {
                    m_currentScreen = TitleScreens.SCREEN_PreTitle;
                    Camera.main.GetComponent<Fade>().AlphaLevel = 1.0f;
                }
                break;
        }
    }

    private void OnGUI()
    {
        // Draw counterpart of Update: one draw method per screen, and nothing during
        // SCREEN_PreTitle or SCREEN_None.
        switch (m_currentScreen)
        {
            case TitleScreens.SCREEN_PreTitle:
                break;
            case TitleScreens.SCREEN_Title:
                DrawTitleGUI();
                break;
            case TitleScreens.SCREEN_CharacterSelect:
                DrawCharacterSelectGUI();
                break;
            case TitleScreens.SCREEN_Options:
                DrawOptionsGUI();
                break;
            case TitleScreens.SCREEN_DifficultySelect:
                DrawDifficultyGUI();
                break;
            case TitleScreens.SCREEN_Leaderboards:
                DrawLeaderboardsGUI();
                break;
        }
    }

    /// <summary>
    /// Central screen switch. It resets the selection, debounce and per-screen state of every
    /// screen, so each one opens fresh with input closed for TIME_TILL_RESET_INPUT_ACCEPT, and then
    /// starts the target. Title and difficulty select switch at once, SCREEN_PreTitle replays the
    /// logo fade-in unless it comes from the title menu, and every other screen goes through
    /// DissolveOutLogo. a_type becomes player one's device and matters only for character select.
    /// </summary>
    private void ChangeTitleScreen(TitleScreens a_screen, InputType a_type = InputType.INPUT_Invalid)
    {
        // Reset Information
        /* Title Screen */
        m_currentTitleSelection = 0;
        // Closing title input here means the press that returned to the title cannot also activate
        // an entry.
        m_acceptingTitleInput = false;
        m_acceptingTitleInputTimer = 0.0f;

        /* Character Selection Screen */
        m_playerOneCurrentSelection = 0;
        m_playerTwoCurrentSelection = 0;
        // Player one starts active with the device that opened the screen. Player two has no
        // device until it joins.
        m_playerOneInputType = a_type;
        m_playerTwoInputType = InputType.INPUT_Invalid;
        m_playerOneActive = true;
        m_playerTwoActive = false;
        m_characterSelectAcceptingInputOne = false;
        m_characterSelectAcceptingInputTwo = false;
        m_acceptingInputOneTimer = 0.0f;
        m_acceptingInputTwoTimer = 0.0f;
        // -1 means nobody is locked in; the join check and the finish check both test for it.
        m_playerOneSelection = -1;
        m_playerTwoSelection = -1;
        m_characterSelectFinished = false;
        // Leaving the difficulty screen slides every model back to its spawn point and frees every
        // character. Entering it from character select leaves the chosen models on display behind
        // the menu.
        if (m_currentScreen == TitleScreens.SCREEN_DifficultySelect)
        {
            for (int i = 0; i < m_playerOneModels.Length; ++i)
            {
                MovePlayerOneModelOut(i);
                MovePlayerTwoModelOut(i);
                m_characterSelections[i].selected = false;
            }
        }

        /* Options Menu Screen */
        m_currentOptionSelection = OptionsSelection.OPTION_Back;
        m_acceptingOptionsInput = false;
        m_acceptingOptionsInputTimer = 0.0f;

        /* Difficulty Select Screen */
        m_currentDifficulty = DifficultySelection.DIFF_Normal;
        // Together with the Normal default set just above, the difficulty screen opens with its
        // input closed.
        m_acceptingDifficultyInput = false;
        m_acceptingDifficultyTimer = 0.0f;

        /* Leaderboards Screen */
        m_currentLeaderboard = LeaderboardType.LEADERBOARD_FastestTimeNormal;
        m_readyToReadBoard = false;
        m_totalPages = 1;
        m_currentPage = 1;
        m_acceptingLeaderInput = false;
        m_leaderInputTimer = 0.0f;
        m_failedDownload = false;
        m_failedDownloadTimer = 0.0f;
        // Opening the leaderboards starts downloading the first board at once. UpdateLeaderboards
        // then polls Leaderboards.LeaderboardDownloaded for it.
        if (a_screen == TitleScreens.SCREEN_Leaderboards)
        {
            Leaderboards.GetLeaderboardEntries(m_currentLeaderboard);
        }

        // Start New Screen
        if (a_screen == TitleScreens.SCREEN_PreTitle)
        {
            // From the title menu the logo is already shown, so only the state changes, which
            // hides the menu. From any other screen, AnimateIntro(false) fades the logo back in
            // and reopens the title when it finishes.
            if (m_currentScreen != TitleScreens.SCREEN_Title)
            {
                StartCoroutine("AnimateIntro", false);
            }
            else
            {
                m_currentScreen = TitleScreens.SCREEN_PreTitle;
            }
        }
        else if (a_screen == TitleScreens.SCREEN_Title)
        {
            m_currentScreen = TitleScreens.SCREEN_Title;
        }
        else if (a_screen == TitleScreens.SCREEN_DifficultySelect)
        {
            m_currentScreen = TitleScreens.SCREEN_DifficultySelect;
        }
        else
        {
            // Character select, options and leaderboards are entered only after the logo has faded
            // out.
            StartCoroutine("DissolveOutLogo", a_screen);
        }
    }

    /// <summary>
    /// The models are separate scene objects rather than children of this component, so they are
    /// destroyed here along with it.
    /// </summary>
    private void OnDestroy()
    {
        for (int i = 0; i < TOTAL_CHARACTERS; ++i)
        {
            Destroy(m_playerOneModels[i]);
            Destroy(m_playerTwoModels[i]);
        }
    }

    /// <summary>
    /// Title input: accept or start opens the highlighted entry, and up or down moves with
    /// wrap-around. Each move closes input until the debounce timer reopens it, so a held direction
    /// steps once per 0.25 seconds.
    /// </summary>
    private void CheckTitleInput()
    {
        if (m_acceptingTitleInput)
        {
            if (InputManager.PressingAcceptAny() || InputManager.PressingStartAny())
            {
                switch (m_currentTitleSelection)
                {
                    // Leaderboard entry, reachable only when Config.s_steamBuild is set.
                    case -1:
                        PlayConfirmSFX();
                        ChangeTitleScreen(TitleScreens.SCREEN_Leaderboards);
                        break;
                    case 0:
                        PlayConfirmSFX();
                        // Works out which device pressed accept: keyboard accept first, then
                        // joystick one accept or start, then joystick two. That device becomes
                        // player one's input. If the press came from none of these three, the
                        // screen stays where it is.
                        InputType type = InputType.INPUT_Invalid;
                        if (InputManager.PressingAccept(InputType.INPUT_Keyboard))
                        {
                            type = InputType.INPUT_Keyboard;
                        }
                        else if (InputManager.PressingAccept(InputType.INPUT_JoystickOne) || InputManager.PressingStart(InputType.INPUT_JoystickOne))
                        {
                            type = InputType.INPUT_JoystickOne;
                        }
                        else if (InputManager.PressingAccept(InputType.INPUT_JoystickTwo) || InputManager.PressingStart(InputType.INPUT_JoystickTwo))
                        {
                            type = InputType.INPUT_JoystickTwo;
                        }

                        if (type != InputType.INPUT_Invalid)
                        {
                            ChangeTitleScreen(TitleScreens.SCREEN_CharacterSelect, type);
                        }
                        break;
                    case 1:
                        PlayConfirmSFX();
                        // The tutorial runs single-player with character 0 when CanSelect allows
                        // it, and with character 1 otherwise.
                        m_gameManager.NumPlayers = 1;
                        if (m_characterSelections[0].CanSelect())
                        {
                            m_gameManager.PlayerIndices[0] = 0;
                        }
                        else
                        {
                            m_gameManager.PlayerIndices[0] = 1;            
                        }

                        InputType tutorialType = InputType.INPUT_Invalid;
                        if (InputManager.PressingAccept(InputType.INPUT_Keyboard))
                        {
                            tutorialType = InputType.INPUT_Keyboard;
                        }
                        else if (InputManager.PressingAccept(InputType.INPUT_JoystickOne) || InputManager.PressingStart(InputType.INPUT_JoystickOne))
                        {
                            tutorialType = InputType.INPUT_JoystickOne;
                        }
                        else if (InputManager.PressingAccept(InputType.INPUT_JoystickTwo) || InputManager.PressingStart(InputType.INPUT_JoystickTwo))
                        {
                            tutorialType = InputType.INPUT_JoystickTwo;
                        }

                        if (tutorialType != InputType.INPUT_Invalid)
                        {
                            m_gameManager.PlayerInputs[0] = tutorialType;
                            // Switching to SCREEN_PreTitle from the title only hides the menu, so
                            // the logo stays on screen while the level change proceeds.
                            ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
                            m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_Tutorial);      
                        }
                        break;
                    case 2:
                        PlayConfirmSFX();
                        ChangeTitleScreen(TitleScreens.SCREEN_Options);
                        break;
                    case 3:
                        PlayConfirmSFX();
                        // Quit hides the menu the same way before asking the GameManager to quit.
                        ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
                        m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_QuitGame);
                        break;
                }
            }
            else if (InputManager.PressingUpAny())
            {
                // With Config.s_steamBuild the cycle is -1, 0, 1, 2, 3 and wraps at both ends;
                // without it the cycle is 0..3. Up from -1 goes to 3, and up from 0 goes to -1, or
                // to 3 without Steam.
                if (m_currentTitleSelection == -1)
                {
                    PlayTickSFX();
                    m_currentTitleSelection = TOTAL_TITLE_OPTIONS - 1;
                }
                else if (m_currentTitleSelection == 0)
                {
                    PlayTickSFX();
                    if (Config.s_steamBuild)
                    {
                        m_currentTitleSelection = -1;
                    }
                    else
                    {
                        m_currentTitleSelection = TOTAL_TITLE_OPTIONS - 1;
                    }
                }
                else
                {
                    PlayTickSFX();
                    --m_currentTitleSelection;
                }
                m_acceptingTitleInput = false;
            }
            else if (InputManager.PressingDownAny())
            {
                // Down from 3 goes to -1 in the Steam build, from where the increment below
                // reaches 0; without Steam it goes straight to 0.
                if (m_currentTitleSelection == TOTAL_TITLE_OPTIONS - 1)
                {
                    PlayTickSFX();
                    if (Config.s_steamBuild)
                    {
                        m_currentTitleSelection = -1;
                    }
                    else
                    {
                        m_currentTitleSelection = 0;
                    }
                }
                else
                {
                    PlayTickSFX();
                    ++m_currentTitleSelection;
                }
                m_acceptingTitleInput = false;
            }
        }
        else
        {
            // Input stays closed until 0.25 seconds of frame time have accumulated, which is 15
            // frames at 60 frames per second.
            m_acceptingTitleInputTimer += Time.deltaTime;
            if (m_acceptingTitleInputTimer >= TIME_TILL_RESET_INPUT_ACCEPT)
            {
                m_acceptingTitleInputTimer = 0.0f;
                m_acceptingTitleInput = true;
            }
        }
    }

    /// <summary>
    /// Draws the title menu as mouse-clickable buttons and mirrors the keyboard highlight. Each
    /// button's tooltip is its index, so the tooltip block at the end lets hovering change
    /// m_currentTitleSelection.
    /// </summary>
    private void DrawTitleGUI()
    {
        m_titleStyle.normal.background = null;
        m_titleStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(40);
        m_titleStyle.alignment = TextAnchor.MiddleLeft;

        float buttonWidth = 0.15f * Screen.width;
        // Buttons start just right of centre. The selector icon sits just left of centre and sways
        // sideways by up to 1% of screen width.
        float buttonX = Screen.width * 0.5f + 0.015f * Screen.width;
        float selectWidth = 0.10f * Screen.width;
        float selectX = Screen.width * 0.5f - selectWidth - 0.015f * Screen.width;
        selectX += Mathf.Sin(Time.time * 5.0f) * 0.01f * Screen.width;
        float yOffset = 0.0f;

        // The Steam build pushes every row down by 3% of screen height to make room for the
        // leaderboard entry above START GAME.
        if (Config.s_steamBuild)
        {
            yOffset = 0.03f * Screen.height;
        }

        if (Config.s_steamBuild)
        {
            if (m_currentTitleSelection == -1)
            {
                m_titleStyle.normal.textColor = Color.green;
                m_selectorStyle.normal.background = m_selectorIcon;
                // The selector is 0.0475 of screen height tall inside a 0.05 row and sits 0.00125
                // lower, which centres it: (0.05 - 0.0475) / 2 = 0.00125.
                GUI.Label(new Rect(selectX, yOffset + 0.57625f * Screen.height, selectWidth, 0.0475f * Screen.height), string.Empty, m_selectorStyle);
            }
            else
            {
                m_titleStyle.normal.textColor = Color.white;
            }
            // Tooltip "-1" lets hovering select the leaderboard entry, the same index the keyboard
            // uses for it.
            if (GUI.Button(new Rect(buttonX, yOffset + 0.575f * Screen.height, buttonWidth, 0.05f * Screen.height), new GUIContent(Localize.String("Leaderboards"), "-1"), m_titleStyle))
            {
                PlayConfirmSFX();
                ChangeTitleScreen(TitleScreens.SCREEN_Leaderboards);
            }
        }

        for (int i = 0; i < TOTAL_TITLE_OPTIONS; ++i)
        {
            if (m_currentTitleSelection == i)
            {
                m_titleStyle.normal.textColor = Color.green;
                m_selectorStyle.normal.background = m_selectorIcon;
                // Rows are 7.5% of screen height apart. Without the Steam offset, START GAME is at
                // 0.65 of the height and QUIT at 0.65 + 3 * 0.075 = 0.875.
                GUI.Label(new Rect(selectX, yOffset + 0.65125f * Screen.height + i * (0.075f * Screen.height), selectWidth, 0.0475f * Screen.height), string.Empty, m_selectorStyle);
            }
            else
            {
                m_titleStyle.normal.textColor = Color.white;
            }

            if (GUI.Button(new Rect(buttonX, yOffset + 0.65f * Screen.height + i * (0.075f * Screen.height), buttonWidth, 0.05f * Screen.height), new GUIContent(TITLE_STRINGS[i], i.ToString()), m_titleStyle))
            {
                // The click handler switches on the hover-driven selection rather than on i, and a
                // mouse click always gives player one the keyboard.
                switch (m_currentTitleSelection)
                {
                    case 0:
                        PlayConfirmSFX();
                        ChangeTitleScreen(TitleScreens.SCREEN_CharacterSelect, InputType.INPUT_Keyboard);
                        break;
                    case 1:
                        PlayConfirmSFX();
                        m_gameManager.NumPlayers = 1;

                        if (m_characterSelections[0].CanSelect())
                        {
                            m_gameManager.PlayerIndices[0] = 0;
                        }
                        else
                        {
                            m_gameManager.PlayerIndices[0] = 1;
                        }

                        m_gameManager.PlayerInputs[0] = InputType.INPUT_Keyboard;
                        ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
                        m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_Tutorial);
                        break;
                    case 2:
                        PlayConfirmSFX();
                        ChangeTitleScreen(TitleScreens.SCREEN_Options);
                        break;
                    case 3:
                        // A mouse click on QUIT plays the cancel sound, while confirming QUIT from
                        // keyboard or pad plays the confirm sound.
                        PlayClipCancelSFX();
                        ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
                        m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_QuitGame);
                        break;
                }
            }
        }

        // GUI.tooltip holds the tooltip of the control under the pointer, here an index string.
        // Moving the mouse over a row therefore selects it and ticks once per change, and "-1"
        // converts to the leaderboard entry.
        if (GUI.tooltip.Length > 0)
        {
            int num = Convert.ToInt32(GUI.tooltip);
            if (m_currentTitleSelection != num)
            {
                m_currentTitleSelection = num;
                PlayTickSFX();
            }
        }
    }

    /// <summary>
    /// Handles both players on the character grid each frame: a second device joining, each
    /// player's moves, lock-ins and cancels, and the hand-off to difficulty select once both are
    /// settled. Each player has a separate debounce flag and timer.
    /// </summary>
    private void CheckCharacterSelectInput()
    {
        if (m_characterSelectFinished)
        {
            return;
        }

        /* Respond To Player Two Join / Leave */
        if (!m_playerTwoActive && m_playerTwoSelection == -1)
        {
            // A second device can join only while player two has neither joined nor locked in. The
            // keyboard joins with accept, and a joystick joins with start or accept. Player one's
            // own device is never checked, so it cannot join as player two.
            if (m_playerOneInputType == InputType.INPUT_Keyboard)
            {
                if (InputManager.PressingStart(InputType.INPUT_JoystickOne) || InputManager.PressingAccept(InputType.INPUT_JoystickOne))
                {
                    m_playerTwoInputType = InputType.INPUT_JoystickOne;
                    m_playerTwoActive = true;
                    // Closing player two's input on join keeps the same press from also being read
                    // as a lock-in by the player-two block further down in this frame.
                    m_characterSelectAcceptingInputTwo = false;
                    PlayConfirmSFX();
                    MovePlayerTwoModelIn(m_playerTwoCurrentSelection);
                }
                else if (InputManager.PressingStart(InputType.INPUT_JoystickTwo) || InputManager.PressingAccept(InputType.INPUT_JoystickTwo))
                {
                    m_playerTwoInputType = InputType.INPUT_JoystickTwo;
                    m_playerTwoActive = true;
                    m_characterSelectAcceptingInputTwo = false;
                    PlayConfirmSFX();
                    MovePlayerTwoModelIn(m_playerTwoCurrentSelection);
                }
            }
            else if (m_playerOneInputType == InputType.INPUT_JoystickOne)
            {
                if (InputManager.PressingAccept(InputType.INPUT_Keyboard))
                {
                    m_playerTwoInputType = InputType.INPUT_Keyboard;
                    m_playerTwoActive = true;
                    m_characterSelectAcceptingInputTwo = false;
                    PlayConfirmSFX();
                    MovePlayerTwoModelIn(m_playerTwoCurrentSelection);
                }
                else if (InputManager.PressingStart(InputType.INPUT_JoystickTwo) || InputManager.PressingAccept(InputType.INPUT_JoystickTwo))
                {
                    m_playerTwoInputType = InputType.INPUT_JoystickTwo;
                    m_playerTwoActive = true;
                    m_characterSelectAcceptingInputTwo = false;
                    PlayConfirmSFX();
                    MovePlayerTwoModelIn(m_playerTwoCurrentSelection);
                }
            }
            else if (m_playerOneInputType == InputType.INPUT_JoystickTwo)
            {
                if (InputManager.PressingAccept(InputType.INPUT_Keyboard))
                {
                    m_playerTwoInputType = InputType.INPUT_Keyboard;
                    m_playerTwoActive = true;
                    m_characterSelectAcceptingInputTwo = false;
                    PlayConfirmSFX();
                    MovePlayerTwoModelIn(m_playerTwoCurrentSelection);
                }
                else if (InputManager.PressingStart(InputType.INPUT_JoystickOne) || InputManager.PressingAccept(InputType.INPUT_JoystickOne))
                {
                    m_playerTwoInputType = InputType.INPUT_JoystickOne;
                    m_playerTwoActive = true;
                    m_characterSelectAcceptingInputTwo = false;
                    PlayConfirmSFX();
                    MovePlayerTwoModelIn(m_playerTwoCurrentSelection);
                }
            }
        }

        /* Respond To Player One Selection Move / Lock In */
        if (m_characterSelectAcceptingInputOne)
        {
            // Holds only while player one is still choosing; after lock-in, the else branch below
            // handles cancel alone.
            if (m_playerOneActive)
            {
                switch (m_playerOneCurrentSelection)
                {
                    // Grid navigation with wrap-around: right and left step through slots 0..6 in
                    // order, wrapping from 6 to 0, and up and down jump between rows. Every move
                    // slides the new model in and the old one out, updates the highlight, closes
                    // input and ticks. From 0: right 1, left 6, up 5, down 2.
                    case 0: // Memnon
                        if (InputManager.PressingRight(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(1);
                            MovePlayerOneModelOut(0);
                            m_playerOneCurrentSelection = 1;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(6);
                            MovePlayerOneModelOut(0);
                            m_playerOneCurrentSelection = 6;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(5);
                            MovePlayerOneModelOut(0);
                            m_playerOneCurrentSelection = 5;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(2);
                            MovePlayerOneModelOut(0);
                            m_playerOneCurrentSelection = 2;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        break;
                    // From 1: right 2, left 0, up 6, down 4.
                    case 1: // Theseus
                        if (InputManager.PressingRight(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(2);
                            MovePlayerOneModelOut(1);
                            m_playerOneCurrentSelection = 2;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(0);
                            MovePlayerOneModelOut(1);
                            m_playerOneCurrentSelection = 0;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(6);
                            MovePlayerOneModelOut(1);
                            m_playerOneCurrentSelection = 6;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(4);
                            MovePlayerOneModelOut(1);
                            m_playerOneCurrentSelection = 4;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        break;
                    // From 2: right 3, left 1, up 0, down 5.
                    case 2: // Gilgamesh
                        if (InputManager.PressingRight(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(3);
                            MovePlayerOneModelOut(2);
                            m_playerOneCurrentSelection = 3;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(1);
                            MovePlayerOneModelOut(2);
                            m_playerOneCurrentSelection = 1;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(0);
                            MovePlayerOneModelOut(2);
                            m_playerOneCurrentSelection = 0;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(5);
                            MovePlayerOneModelOut(2);
                            m_playerOneCurrentSelection = 5;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        break;
                    // From 3: right 4, left 2, up 0, down 5.
                    case 3: // Chulainn
                        if (InputManager.PressingRight(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(4);
                            MovePlayerOneModelOut(3);
                            m_playerOneCurrentSelection = 4;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(2);
                            MovePlayerOneModelOut(3);
                            m_playerOneCurrentSelection = 2;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(0);
                            MovePlayerOneModelOut(3);
                            m_playerOneCurrentSelection = 0;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(5);
                            MovePlayerOneModelOut(3);
                            m_playerOneCurrentSelection = 5;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        break;
                    // From 4: right 5, left 3, up 1, down 6.
                    case 4: // Ghat
                        if (InputManager.PressingRight(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(5);
                            MovePlayerOneModelOut(4);
                            m_playerOneCurrentSelection = 5;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(3);
                            MovePlayerOneModelOut(4);
                            m_playerOneCurrentSelection = 3;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(1);
                            MovePlayerOneModelOut(4);
                            m_playerOneCurrentSelection = 1;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(6);
                            MovePlayerOneModelOut(4);
                            m_playerOneCurrentSelection = 6;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        break;
                    // From 5: right 6, left 4, up 2, down 0.
                    case 5: // Midas
                        if (InputManager.PressingRight(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(6);
                            MovePlayerOneModelOut(5);
                            m_playerOneCurrentSelection = 6;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(4);
                            MovePlayerOneModelOut(5);
                            m_playerOneCurrentSelection = 4;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(2);
                            MovePlayerOneModelOut(5);
                            m_playerOneCurrentSelection = 2;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(0);
                            MovePlayerOneModelOut(5);
                            m_playerOneCurrentSelection = 0;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        break;
                    // From 6: right 0, left 5, up 4, down 1.
                    case 6: // Hanuman
                        if (InputManager.PressingRight(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(0);
                            MovePlayerOneModelOut(6);
                            m_playerOneCurrentSelection = 0;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(5);
                            MovePlayerOneModelOut(6);
                            m_playerOneCurrentSelection = 5;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(4);
                            MovePlayerOneModelOut(6);
                            m_playerOneCurrentSelection = 4;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerOneInputType))
                        {
                            MovePlayerOneModelIn(1);
                            MovePlayerOneModelOut(6);
                            m_playerOneCurrentSelection = 1;
                            m_characterSelectAcceptingInputOne = false;
                            PlayTickSFX();
                        }
                        break;
                }
                // Cancel while player one is still choosing leaves character select entirely. Both
                // highlighted models slide out, both highlighted characters are freed, and the
                // screen returns to the title through the logo intro.
                if (InputManager.PressingCancel(m_playerOneInputType))
                {
                    PlayClipCancelSFX();
                    MovePlayerOneModelOut(m_playerOneCurrentSelection);
                    MovePlayerTwoModelOut(m_playerTwoCurrentSelection);
                    m_characterSelections[m_playerOneCurrentSelection].selected = false;
                    m_characterSelections[m_playerTwoCurrentSelection].selected = false;
                    m_playerOneSelection = -1;
                    m_playerTwoSelection = -1;
                    m_characterSelectAcceptingInputOne = false;
                    m_characterSelectAcceptingInputTwo = false;
                    ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
                }

                // The keyboard locks in with accept only; a joystick also locks in with start.
                if (m_playerOneInputType == InputType.INPUT_Keyboard)
                {
                    if (InputManager.PressingAccept(m_playerOneInputType))
                    {
                        // Lock-in succeeds only for an unlocked character that player two has not
                        // taken. Marking it selected then keeps player two from taking the same
                        // slot, and the character's own selection sound plays.
                        if (m_characterSelections[m_playerOneCurrentSelection].CanSelect())
                        {
                            m_playerOneActive = false;
                            m_playerOneSelection = m_playerOneCurrentSelection;
                            m_characterSelectAcceptingInputOne = false;
                            m_characterSelections[m_playerOneCurrentSelection].selected = true;
                            PlayerSelection(m_playerOneSelection);      
                        }

                        // else we fail first (play incorrect sfx)
                        else
                        {
                            PlayFailSFX();
                        }
                    }
                }
                else
                {
                    if (InputManager.PressingAccept(m_playerOneInputType) || InputManager.PressingStart(m_playerOneInputType))
                    {
                        if (m_characterSelections[m_playerOneCurrentSelection].CanSelect())
                        {
                            m_playerOneActive = false;                        
                            m_playerOneSelection = m_playerOneCurrentSelection;
                            m_characterSelectAcceptingInputOne = false;
                            m_characterSelections[m_playerOneCurrentSelection].selected = true;
                            PlayerSelection(m_playerOneSelection);    
                        }

                        // else we fail first (play incorrect sfx)
                        else
                        {
                            PlayFailSFX();
                        }
                    }
                }
            }
            else if (InputManager.PressingCancel(m_playerOneInputType))
            {
                // Once player one is locked in, cancel unlocks the player and frees the character,
                // and movement resumes from the same slot.
                PlayClipCancelSFX();
                m_playerOneActive = true;
                m_characterSelections[m_playerOneSelection].selected = false;
                m_playerOneSelection = -1;
                m_characterSelectAcceptingInputOne = false;
            }
        }
        else
        {
            // Player one's timer runs only while its input is closed. Player two's timer below
            // works the same way.
            m_acceptingInputOneTimer += Time.deltaTime;
            if (m_acceptingInputOneTimer >= TIME_TILL_RESET_INPUT_ACCEPT)
            {
                m_acceptingInputOneTimer = 0.0f;
                m_characterSelectAcceptingInputOne = true;
            }
        }

        /* Respond To Player Two Selection Move / Lock In */
        if (m_characterSelectAcceptingInputTwo)
        {
            // Player two uses the same grid moves, cancel and lock-in rules as player one, with
            // its own highlight, models and device.
            if (m_playerTwoActive)
            {
                // Same wrap-around table as player one's switch above, applied to player two's
                // highlight and models.
                switch (m_playerTwoCurrentSelection)
                {
                    case 0: // Memnon
                        if (InputManager.PressingRight(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(1);
                            MovePlayerTwoModelOut(0);
                            m_playerTwoCurrentSelection = 1;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(6);
                            MovePlayerTwoModelOut(0);
                            m_playerTwoCurrentSelection = 6;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(5);
                            MovePlayerTwoModelOut(0);
                            m_playerTwoCurrentSelection = 5;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(2);
                            MovePlayerTwoModelOut(0);
                            m_playerTwoCurrentSelection = 2;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        break;
                    case 1: // Theseus
                        if (InputManager.PressingRight(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(2);
                            MovePlayerTwoModelOut(1);
                            m_playerTwoCurrentSelection = 2;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(0);
                            MovePlayerTwoModelOut(1);
                            m_playerTwoCurrentSelection = 0;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(6);
                            MovePlayerTwoModelOut(1);
                            m_playerTwoCurrentSelection = 6;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(4);
                            MovePlayerTwoModelOut(1);
                            m_playerTwoCurrentSelection = 4;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        break;
                    case 2: // Gilgamesh
                        if (InputManager.PressingRight(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(3);
                            MovePlayerTwoModelOut(2);
                            m_playerTwoCurrentSelection = 3;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(1);
                            MovePlayerTwoModelOut(2);
                            m_playerTwoCurrentSelection = 1;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(0);
                            MovePlayerTwoModelOut(2);
                            m_playerTwoCurrentSelection = 0;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(5);
                            MovePlayerTwoModelOut(2);
                            m_playerTwoCurrentSelection = 5;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        break;
                    case 3: // Chulainn
                        if (InputManager.PressingRight(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(4);
                            MovePlayerTwoModelOut(3);
                            m_playerTwoCurrentSelection = 4;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(2);
                            MovePlayerTwoModelOut(3);
                            m_playerTwoCurrentSelection = 2;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(0);
                            MovePlayerTwoModelOut(3);
                            m_playerTwoCurrentSelection = 0;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(5);
                            MovePlayerTwoModelOut(3);
                            m_playerTwoCurrentSelection = 5;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        break;
                    case 4: // Ghat
                        if (InputManager.PressingRight(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(5);
                            MovePlayerTwoModelOut(4);
                            m_playerTwoCurrentSelection = 5;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(3);
                            MovePlayerTwoModelOut(4);
                            m_playerTwoCurrentSelection = 3;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(1);
                            MovePlayerTwoModelOut(4);
                            m_playerTwoCurrentSelection = 1;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(6);
                            MovePlayerTwoModelOut(4);
                            m_playerTwoCurrentSelection = 6;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        break;
                    case 5: // Midas
                        if (InputManager.PressingRight(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(6);
                            MovePlayerTwoModelOut(5);
                            m_playerTwoCurrentSelection = 6;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(4);
                            MovePlayerTwoModelOut(5);
                            m_playerTwoCurrentSelection = 4;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(2);
                            MovePlayerTwoModelOut(5);
                            m_playerTwoCurrentSelection = 2;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(0);
                            MovePlayerTwoModelOut(5);
                            m_playerTwoCurrentSelection = 0;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        break;
                    case 6: // Hanuman
                        if (InputManager.PressingRight(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(0);
                            MovePlayerTwoModelOut(6);
                            m_playerTwoCurrentSelection = 0;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingLeft(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(5);
                            MovePlayerTwoModelOut(6);
                            m_playerTwoCurrentSelection = 5;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingUp(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(4);
                            MovePlayerTwoModelOut(6);
                            m_playerTwoCurrentSelection = 4;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        else if (InputManager.PressingDown(m_playerTwoInputType))
                        {
                            MovePlayerTwoModelIn(1);
                            MovePlayerTwoModelOut(6);
                            m_playerTwoCurrentSelection = 1;
                            m_characterSelectAcceptingInputTwo = false;
                            PlayTickSFX();
                        }
                        break;
                }

                // Cancel while player two is still choosing makes player two leave. The right
                // panel returns to "Press Start To Join", and any device other than player one's
                // can join again.
                if (InputManager.PressingCancel(m_playerTwoInputType))
                {
                    PlayClipCancelSFX();
                    m_characterSelectAcceptingInputTwo = false;
                    m_playerTwoSelection = -1;
                    m_playerTwoActive = false;
                    MovePlayerTwoModelOut(m_playerTwoCurrentSelection);
                }

                if (m_playerTwoInputType == InputType.INPUT_Keyboard)
                {
                    if (InputManager.PressingAccept(m_playerTwoInputType))
                    {
                        if (m_characterSelections[m_playerTwoCurrentSelection].CanSelect())
                        {
                            m_playerTwoActive = false;
                            m_playerTwoSelection = m_playerTwoCurrentSelection;
                            m_characterSelectAcceptingInputTwo = false;
                            m_characterSelections[m_playerTwoCurrentSelection].selected = true;
                            PlayerSelection(m_playerTwoSelection);      
                        }

                        // else we fail first (play incorrect sfx)
                        else
                        {
                            PlayFailSFX();
                        }
                    }
                }
                else
                {
                    if (InputManager.PressingAccept(m_playerTwoInputType) || InputManager.PressingStart(m_playerTwoInputType))
                    {
                        if (m_characterSelections[m_playerTwoCurrentSelection].CanSelect())
                        {
                            m_playerTwoActive = false;                        
                            m_playerTwoSelection = m_playerTwoCurrentSelection;
                            m_characterSelectAcceptingInputTwo = false;
                            m_characterSelections[m_playerTwoCurrentSelection].selected = true;
                            PlayerSelection(m_playerTwoSelection);  
                        }

                        // else we fail first (play incorrect sfx)
                        else
                        {
                            PlayFailSFX();
                        }
                    }
                }
            }
            else if (m_playerTwoSelection != -1 && InputManager.PressingCancel(m_playerTwoInputType))
            {
                // Cancel after lock-in requires a recorded lock-in, so a player two who never
                // joined is unaffected by the cancel button.
                PlayClipCancelSFX();
                m_playerTwoActive = true;
                m_characterSelections[m_playerTwoSelection].selected = false;
                m_playerTwoSelection = -1;
                m_characterSelectAcceptingInputTwo = false;
            }
        }
        else
        {
            m_acceptingInputTwoTimer += Time.deltaTime;
            if (m_acceptingInputTwoTimer >= TIME_TILL_RESET_INPUT_ACCEPT)
            {
                m_acceptingInputTwoTimer = 0.0f;
                m_characterSelectAcceptingInputTwo = true;
            }
        }

        // Handle finished state of system
        if (!m_playerOneActive && m_playerOneSelection != -1 && !m_playerTwoActive)
        {
            // Finishes once player one is locked in and player two is either locked in or not
            // playing. Example: player one on the keyboard locks slot 3 and player two on joystick
            // one locks slot 5, giving NumPlayers 2, PlayerIndices {3, 5} and PlayerInputs
            // {Keyboard, JoystickOne}. A solo player writes only index 0 of each, with NumPlayers
            // 1.
            m_characterSelectFinished = true;
            m_characterSelectAcceptingInputOne = false;
            m_characterSelectAcceptingInputTwo = false;
            
            if (m_playerTwoSelection != -1)
            {
                m_gameManager.NumPlayers = 2;
            }
            else
            {
                m_gameManager.NumPlayers = 1;
            }

            m_gameManager.PlayerIndices[0] = m_playerOneSelection;
            if (m_playerTwoSelection != -1)
            {
                m_gameManager.PlayerIndices[1] = m_playerTwoSelection;
            }
            m_gameManager.PlayerInputs[0] = m_playerOneInputType;
            if (m_playerTwoSelection != -1)
            {
                m_gameManager.PlayerInputs[1] = m_playerTwoInputType;
            }

            // ChangeTitleScreen clears m_characterSelectFinished again, but by then the screen is
            // no longer character select, so this handler stops running. The chosen models stay on
            // display.
            ChangeTitleScreen(TitleScreens.SCREEN_DifficultySelect);
        }
    }

    /// <summary>
    /// Draws the two info panels, the icon grid with crown and lock overlays, and each player's
    /// marker. It also handles mouse hover and clicks for a player controlled by the keyboard.
    /// </summary>
    private void DrawCharacterSelectGUI()
    {
        // Both panels draw in white; the size, alignment and style of each label are set just
        // before it is drawn.
        m_textStyle.normal.textColor = Color.white;

        /* Draw Character HUD */
        m_characterInfoStyle.normal.background = m_gameManager.GUI.m_backgroundCharacterSelect;
        // Each panel is 42% of screen width with a 4% margin. The inner group is inset by 2.5% of
        // the panel width on every side, and the vertical inset also uses the width. At 1920x1080
        // the panel is 806.4 wide, so the inset is 20.16 pixels.
        Rect charInfoBox = new Rect(0.04f * Screen.width, 0.04f * Screen.height, 0.42f * Screen.width, 0.25f * Screen.height);
        GUI.Label(charInfoBox, string.Empty, m_characterInfoStyle);
        Rect charInfoBox2 = new Rect(charInfoBox.xMin + 0.025f * charInfoBox.width, charInfoBox.yMin + 0.025f * charInfoBox.width,
                                     0.95f * charInfoBox.width, charInfoBox.height - 0.05f * charInfoBox.width);
        GUI.BeginGroup(charInfoBox2);
        // Panel priority is current god first, then locked, then the normal layout of name, aspect
        // slots, description and flavor text.
        if (m_characterSelections[m_playerOneCurrentSelection].IsCurrentGod())
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(36);
            m_textStyle.alignment = TextAnchor.MiddleLeft;
            m_textStyle.fontStyle = FontStyle.Normal;
            GUI.Label(new Rect(0.0f, 0.0f, charInfoBox2.width, 0.2f * charInfoBox2.height),
                      String.Format(Localize.String("Ascended {0}"), m_characterSelections[m_playerOneCurrentSelection].GetCharacterName()), m_textStyle);
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(24);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            GUI.Label(new Rect(0.0f, 0.25f * charInfoBox2.height, charInfoBox2.width, 0.8f * charInfoBox2.height),
                      m_characterSelections[m_playerOneCurrentSelection].GetCurrentGodDescription(), m_textStyle);
        }
        else if (m_characterSelections[m_playerOneCurrentSelection].IsLocked())
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(40);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            m_textStyle.fontStyle = FontStyle.Italic;
            GUI.Label(new Rect(0.0f, 0.0f, charInfoBox2.width, charInfoBox2.height),
                      Localize.String("LOCKED"), m_textStyle);
        }
        else
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(36);
            m_textStyle.alignment = TextAnchor.MiddleLeft;
            m_textStyle.fontStyle = FontStyle.Normal;
            GUI.Label(new Rect(0.0f, 0.0f, charInfoBox2.width, 0.2f * charInfoBox2.height),
                      m_characterSelections[m_playerOneCurrentSelection].GetCharacterName(), m_textStyle);
            // The aspect line uses the height of "H" in the current font as its icon size. One
            // icon sits at 60% of the width, the slot text follows it, and a second icon is placed
            // after the measured width of the slot text plus one "0".
            float lineHeight = m_textStyle.CalcSize(new GUIContent("H")).y;
            float aspectSlotWidth = m_textStyle.CalcSize(new GUIContent(m_characterSelections[m_playerOneCurrentSelection].GetCharacterAspectSlots() + "0")).x;
            m_characterInfoStyle.normal.background = m_aspectIcon;
            GUI.Label(new Rect(0.6f * charInfoBox2.width, ((0.2f * charInfoBox2.height) - lineHeight) / 2.0f, lineHeight, lineHeight), string.Empty, m_characterInfoStyle);
            GUI.Label(new Rect(0.6f * charInfoBox2.width + lineHeight + aspectSlotWidth, ((0.2f * charInfoBox2.height) - lineHeight) / 2.0f, lineHeight, lineHeight), string.Empty, m_characterInfoStyle);
            GUI.Label(new Rect(0.6f * charInfoBox2.width + lineHeight, 0.0f, charInfoBox2.width, 0.2f * charInfoBox2.height), 
                      m_characterSelections[m_playerOneCurrentSelection].GetCharacterAspectSlots(), m_textStyle);
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(24);
            GUI.Label(new Rect(0.0f, 0.25f * charInfoBox2.height, charInfoBox2.width, 0.5f * charInfoBox2.height),
                      m_characterSelections[m_playerOneCurrentSelection].GetCharacterDescription(), m_textStyle);
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(18);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            m_textStyle.fontStyle = FontStyle.Italic;
            GUI.Label(new Rect(0.0f, 0.78f * charInfoBox2.height, charInfoBox2.width, 0.25f * charInfoBox2.height),
                      m_characterSelections[m_playerOneCurrentSelection].GetCharacterFlavor(), m_textStyle);
        }
        GUI.EndGroup();

        m_characterInfoStyle.normal.background = m_gameManager.GUI.m_backgroundCharacterSelect;
        charInfoBox = new Rect(0.54f * Screen.width, 0.04f * Screen.height, 0.42f * Screen.width, 0.25f * Screen.height);
        GUI.Label(charInfoBox, string.Empty, m_characterInfoStyle);
        charInfoBox2 = new Rect(charInfoBox.xMin + 0.025f * charInfoBox.width, charInfoBox.yMin + 0.025f * charInfoBox.width,
                                0.95f * charInfoBox.width, charInfoBox.height - 0.05f * charInfoBox.width);
        GUI.BeginGroup(charInfoBox2);
        // The right panel shows an invitation while no second player has joined or locked in.
        // Otherwise it uses the same three cases as the left panel for player two's highlight.
        if (!m_playerTwoActive && m_playerTwoSelection == -1)
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(40);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            m_textStyle.fontStyle = FontStyle.Italic;
            GUI.Label(new Rect(0.0f, 0.0f, charInfoBox2.width, charInfoBox2.height),
                      Localize.String("Press Start To Join"), m_textStyle);
        }
        else if (m_characterSelections[m_playerTwoCurrentSelection].IsCurrentGod())
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(36);
            m_textStyle.alignment = TextAnchor.MiddleLeft;
            m_textStyle.fontStyle = FontStyle.Normal;
            GUI.Label(new Rect(0.0f, 0.0f, charInfoBox2.width, 0.2f * charInfoBox2.height),
                      String.Format(Localize.String("Ascended {0}"), m_characterSelections[m_playerTwoCurrentSelection].GetCharacterName()), m_textStyle);
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(24);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            GUI.Label(new Rect(0.0f, 0.25f * charInfoBox2.height, charInfoBox2.width, 0.8f * charInfoBox2.height),
                      m_characterSelections[m_playerTwoCurrentSelection].GetCurrentGodDescription(), m_textStyle);
        }
        else if (m_characterSelections[m_playerTwoCurrentSelection].IsLocked())
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(40);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            m_textStyle.fontStyle = FontStyle.Italic;
            GUI.Label(new Rect(0.0f, 0.0f, charInfoBox2.width, charInfoBox2.height),
                      Localize.String("LOCKED"), m_textStyle);
        }
        else
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(36);
            m_textStyle.alignment = TextAnchor.MiddleLeft;
            m_textStyle.fontStyle = FontStyle.Normal;
            GUI.Label(new Rect(0.0f, 0.0f, charInfoBox2.width, 0.2f * charInfoBox2.height),
                m_characterSelections[m_playerTwoCurrentSelection].GetCharacterName(), m_textStyle);
            float lineHeight = m_textStyle.CalcSize(new GUIContent("H")).y;
            float aspectSlotWidth = m_textStyle.CalcSize(new GUIContent(m_characterSelections[m_playerTwoCurrentSelection].GetCharacterAspectSlots() + "0")).x;
            m_characterInfoStyle.normal.background = m_aspectIcon;
            GUI.Label(new Rect(0.6f * charInfoBox2.width, ((0.2f * charInfoBox2.height) - lineHeight) / 2.0f, lineHeight, lineHeight), string.Empty, m_characterInfoStyle);
            GUI.Label(new Rect(0.6f * charInfoBox2.width + lineHeight + aspectSlotWidth, ((0.2f * charInfoBox2.height) - lineHeight) / 2.0f, lineHeight, lineHeight), string.Empty, m_characterInfoStyle);
            GUI.Label(new Rect(0.6f * charInfoBox2.width + lineHeight, 0.0f, charInfoBox2.width, 0.2f * charInfoBox2.height), 
                m_characterSelections[m_playerTwoCurrentSelection].GetCharacterAspectSlots(), m_textStyle);
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(24);
            GUI.Label(new Rect(0.0f, 0.25f * charInfoBox2.height, charInfoBox2.width, 0.5f * charInfoBox2.height),
                      m_characterSelections[m_playerTwoCurrentSelection].GetCharacterDescription(), m_textStyle);
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(18);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            m_textStyle.fontStyle = FontStyle.Italic;
            GUI.Label(new Rect(0.0f, 0.78f * charInfoBox2.height, charInfoBox2.width, 0.25f * charInfoBox2.height),
                      m_characterSelections[m_playerTwoCurrentSelection].GetCharacterFlavor(), m_textStyle);
        }
        GUI.EndGroup();

        /* Draw Character Selction Menu */
        for (int i = 0; i < TOTAL_CHARACTERS; ++i)
        {
            // The icon reflects CanSelect, so characters that are locked or already taken both
            // show the locked icon.
            m_characterIconStyle.normal.background = m_characterSelections[i].GetCharacterIcon();
            // Each icon is a button whose tooltip is its slot index. The hover block at the end of
            // this method uses that tooltip to move a keyboard player's highlight.
            if (GUI.Button(m_characterSelections[i].GetCharacterIconPosition(), new GUIContent(string.Empty, i.ToString()), m_characterIconStyle))
            {
                // A click applies to a keyboard-controlled player one first, and otherwise to a
                // keyboard-controlled player two. The CanSelect check reads the highlighted slot,
                // which the hover handling at the end of this method moves onto the icon under the
                // pointer.
                if (m_playerOneActive && m_playerOneInputType == InputType.INPUT_Keyboard)
                {                
                    if (m_characterSelections[m_playerOneCurrentSelection].CanSelect())
                    {
                        m_playerOneActive = false;
                        m_playerOneCurrentSelection = i;
                        m_playerOneSelection = m_playerOneCurrentSelection;
                        m_characterSelectAcceptingInputOne = false;
                        m_characterSelections[m_playerOneCurrentSelection].selected = true;
                        PlayerSelection(m_playerOneSelection);      
                    }

                    // else we fail first (play incorrect sfx)
                    else
                    {
                        PlayFailSFX();
                    }
                }
                else if (m_playerTwoActive && m_playerTwoInputType == InputType.INPUT_Keyboard)
                {
                    if (m_characterSelections[m_playerTwoCurrentSelection].CanSelect())
                    {
                        m_playerTwoActive = false;
                        m_playerTwoCurrentSelection = i;
                        m_playerTwoSelection = m_playerTwoCurrentSelection;
                        m_characterSelectAcceptingInputTwo = false;
                        m_characterSelections[m_playerTwoCurrentSelection].selected = true;
                        PlayerSelection(m_playerTwoSelection);     
                    }

                    // else we fail first (play incorrect sfx)
                    else
                    {
                        PlayFailSFX();
                    }
                }
            }

            // The crown is sized from the icon side (15% of screen height), inset 5% at the sides
            // and 25% at top and bottom. On a 162-pixel icon it is 145.8 by 81 and centred.
            // Setting xMin and yMin moves the corner first; width and height are then set from
            // that corner.
            if (m_characterSelections[i].IsCurrentGod())
            {
                float charWidth = 0.15f * Screen.height; // hardcoding for selection
                Rect crownPos = m_characterSelections[i].GetCharacterIconPosition();
                crownPos.xMin += 0.05f * charWidth;
                crownPos.yMin += 0.25f * charWidth;
                crownPos.width = 0.90f * charWidth;
                crownPos.height = 0.50f * charWidth;
                m_characterIconStyle.normal.background = m_gameManager.GUI.m_currentGodIcon;
                GUI.Label(crownPos, string.Empty, m_characterIconStyle);
            }
            else if (m_characterSelections[i].IsLocked())
            {
                // The lock overlay is inset 10% on every side, which makes it 129.6 pixels square
                // on a 162-pixel icon, centred.
                float charWidth = 0.15f * Screen.height; // hardcoding for selection
                Rect lockedPos = m_characterSelections[i].GetCharacterIconPosition();
                lockedPos.xMin += 0.1f * charWidth;
                lockedPos.yMin += 0.1f * charWidth;
                lockedPos.width = 0.8f * charWidth;
                lockedPos.height = 0.8f * charWidth;
                m_characterIconStyle.normal.background = m_gameManager.GUI.m_lockedIcon;
                GUI.Label(lockedPos, string.Empty, m_characterIconStyle);
            }
        }

        /* Draw Player Selectors */
        if (m_playerOneActive)
        {
            // Markers show only while a player is still choosing. Player one's marker sits above
            // the icon and player two's below it, so both can mark the same slot.
            m_characterSelectorStyle.normal.background = m_characterSelectorIcons[0];
            GUI.Label(m_characterSelections[m_playerOneCurrentSelection].GetPlayerOneSelectorPosition(), string.Empty, m_characterSelectorStyle);
        }
        if (m_playerTwoActive)
        {
            m_characterSelectorStyle.normal.background = m_characterSelectorIcons[1];
            GUI.Label(m_characterSelections[m_playerTwoCurrentSelection].GetPlayerTwoSelectorPosition(), string.Empty, m_characterSelectorStyle);
        }

        if (GUI.tooltip.Length > 0)
        {
            // Hover moves only a keyboard-controlled player who is still choosing, player one
            // first. It slides the models and ticks once per change of slot.
            int num = Convert.ToInt32(GUI.tooltip);
            if (m_playerOneActive && m_playerOneInputType == InputType.INPUT_Keyboard && m_playerOneCurrentSelection != num)
            {
                MovePlayerOneModelIn(num);
                MovePlayerOneModelOut(m_playerOneCurrentSelection);
                PlayTickSFX();
                m_playerOneCurrentSelection = num;
            }
            else if (m_playerTwoActive && m_playerTwoInputType == InputType.INPUT_Keyboard && m_playerTwoCurrentSelection != num)
            {
                MovePlayerTwoModelIn(num);
                MovePlayerTwoModelOut(m_playerTwoCurrentSelection);
                PlayTickSFX();
                m_playerTwoCurrentSelection = num;
            }
        }
    }

    /// <summary>
    /// Slides the model to the display point over TIME_TILL_RESET_INPUT_ACCEPT seconds. Every
    /// highlight change pairs an In for the new slot with an Out for the old one.
    /// </summary>
    private void MovePlayerOneModelIn(int a_index)
    {
        iTween.MoveTo(m_playerOneModels[a_index], iTween.Hash("position", m_playerOneMoveToPoint.position, "time", TIME_TILL_RESET_INPUT_ACCEPT));
    }

    /// <summary>
    /// Slides the model back to its spawn point over the same time.
    /// </summary>
    private void MovePlayerOneModelOut(int a_index)
    {
        iTween.MoveTo(m_playerOneModels[a_index], iTween.Hash("position", m_playerOneSpawnPoint.position, "time", TIME_TILL_RESET_INPUT_ACCEPT));
    }

    private void MovePlayerTwoModelIn(int a_index)
    {
        iTween.MoveTo(m_playerTwoModels[a_index], iTween.Hash("position", m_playerTwoMoveToPoint.position, "time", TIME_TILL_RESET_INPUT_ACCEPT));
    }

    private void MovePlayerTwoModelOut(int a_index)
    {
        iTween.MoveTo(m_playerTwoModels[a_index], iTween.Hash("position", m_playerTwoSpawnPoint.position, "time", TIME_TILL_RESET_INPUT_ACCEPT));
    }

    /// <summary>
    /// Checks unlocks by the concrete character type, reading each flag from PersistentManager's
    /// saved progress. Config.s_unlockAllPlayers overrides them all, and any type not listed here
    /// counts as locked.
    /// </summary>
    private static bool PlayerUnlocked(Character a_player)
    {
        if (Config.s_unlockAllPlayers)
        {
            return true;
        }

        if (a_player is Memnon)
        {
            return PersistentManager.GetMemnonUnlocked();
        }
        else if (a_player is Theseus)
        {
            return PersistentManager.GetTheseusUnlocked();
        }
        else if (a_player is Gilgamesh)
        {
            return PersistentManager.GetGilgameshUnlocked();
        }
        else if (a_player is Chulainn)
        {
            return PersistentManager.GetChulainnUnlocked();
        }
        else if (a_player is Ghat)
        {
            return PersistentManager.GetGhatUnlocked();
        }
        else if (a_player is Midas)
        {
            return PersistentManager.GetMidasUnlocked();
        }
        else if (a_player is Hanuman)
        {
            return PersistentManager.GetHanumanUnlocked();
        }
        return false;
    }

    /// <summary>
    /// Options menu input. Nothing runs while the GameManager state is STATE_ActiveHUD. Otherwise
    /// the checks run in this order: debounce, credits, delete confirmation, then the main list.
    /// </summary>
    private void CheckOptionsInput()
    {
        if (m_gameManager.State == GameManager.GameState.STATE_ActiveHUD)
        {
            return;
        }

        if (!m_acceptingOptionsInput)
        {
            m_acceptingOptionsInputTimer += Time.deltaTime;
            if (m_acceptingOptionsInputTimer >= TIME_TILL_RESET_INPUT_ACCEPT)
            {
                m_acceptingOptionsInputTimer = 0.0f;
                m_acceptingOptionsInput = true;
            }
        }
        else if (m_playingCredits)
        {
            UpdateCredits();
        }
        else if (m_onDeleteConfirmation)
        {
            // Right selects Confirm and left selects Decline. Neither key does anything when that
            // choice is already selected.
            if (InputManager.PressingRightAny() && m_currentDeleteSelection != DeleteConfirmation.DELETE_Confirm)
            {
                PlayTickSFX();
                m_acceptingOptionsInput = false;
                m_currentDeleteSelection = DeleteConfirmation.DELETE_Confirm;
            }
            else if (InputManager.PressingLeftAny() && m_currentDeleteSelection != DeleteConfirmation.DELETE_Decline)
            {
                PlayTickSFX();
                m_acceptingOptionsInput = false;
                m_currentDeleteSelection = DeleteConfirmation.DELETE_Decline;
            }
            else if (InputManager.PressingAcceptAny())
            {
                // Accept always closes the prompt with the cancel sound. On Confirm it also plays
                // the confirm sound, deletes all save data, and reruns InitializeCharacterSelect
                // so that models and lock states are rebuilt from the saved progress.
                PlayClipCancelSFX();
                m_acceptingOptionsInput = false;
                m_onDeleteConfirmation = false;
                if (m_currentDeleteSelection == DeleteConfirmation.DELETE_Confirm)
                {
                    PlayConfirmSFX();
                    PersistentManager.DeleteAllSaveData();
                    StartCoroutine("InitializeCharacterSelect");
                }
            }
            else if (InputManager.PressingCancelAny())
            {
                PlayClipCancelSFX();
                m_acceptingOptionsInput = false;
                m_onDeleteConfirmation = false;
            }
        }
        else if (InputManager.PressingUpAny())
        {
            m_acceptingOptionsInput = false;
            PlayTickSFX();
            // Up from Back wraps to Delete. Otherwise the enum value steps down by one, which
            // relies on Back through Delete being consecutive members.
            if (m_currentOptionSelection == OptionsSelection.OPTION_Back)
            {
                m_currentOptionSelection = OptionsSelection.OPTION_Delete;
            }
            else
            {
                m_currentOptionSelection = m_currentOptionSelection - 1;
            }
        }
        else if (InputManager.PressingDownAny())
        {
            m_acceptingOptionsInput = false;
            PlayTickSFX();
            // Down from Delete wraps to Back; otherwise the value steps up by one.
            if (m_currentOptionSelection == OptionsSelection.OPTION_Delete)
            {
                m_currentOptionSelection = OptionsSelection.OPTION_Back;
            }
            else
            {
                m_currentOptionSelection = m_currentOptionSelection + 1;
            }
        }
        else if (InputManager.PressingAcceptAny())
        {
            m_acceptingOptionsInput = false;
            switch (m_currentOptionSelection)
            {
                case OptionsSelection.OPTION_Back:
                    m_acceptingOptionsInput = false;
                    PlayClipCancelSFX();
                    ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
                    break;
                case OptionsSelection.OPTION_Journal:
                    // The journal, settings and controls overlays are opened through
                    // GameManager.GUI. This handler and the draw method stay idle while the
                    // GameManager reports STATE_ActiveHUD.
                    m_gameManager.GUI.ActivateJournal(null, false, JournalPage.PAGE_Invalid);
                    break;
                case OptionsSelection.OPTION_Settings:
                    m_gameManager.GUI.ActivateSettingsHUD(null, false);
                    break;
                case OptionsSelection.OPTION_Controls:
                    // As in the title menu, works out which device pressed accept and opens the
                    // controls overlay for it. If none of the three matches, the overlay receives
                    // INPUT_Invalid.
                    InputType type = InputType.INPUT_Invalid;
                    if (InputManager.PressingAccept(InputType.INPUT_Keyboard))
                    {
                        type = InputType.INPUT_Keyboard;
                    }
                    else if (InputManager.PressingAccept(InputType.INPUT_JoystickOne) || InputManager.PressingStart(InputType.INPUT_JoystickOne))
                    {
                        type = InputType.INPUT_JoystickOne;
                    }
                    else if (InputManager.PressingAccept(InputType.INPUT_JoystickTwo) || InputManager.PressingStart(InputType.INPUT_JoystickTwo))
                    {
                        type = InputType.INPUT_JoystickTwo;
                    }
                    m_gameManager.GUI.ActivateControlsHUD(type, false, null);
                    break;
                case OptionsSelection.OPTION_Credits:
                    // Credits need a movie assigned; without one, the entry does nothing.
                    if (m_creditsMovie != null)
                    {
                        StartCoroutine("PlayCredits");
                    }
                    break;
                case OptionsSelection.OPTION_Delete:
                    m_onDeleteConfirmation = true;
                    // The prompt always opens on Decline, so a second accept press cancels rather
                    // than deletes.
                    m_currentDeleteSelection = DeleteConfirmation.DELETE_Decline;
                    PlayClipMenuOpenSFX();
                    break;
            }
        }
        else if (InputManager.PressingCancelAny())
        {
            m_acceptingOptionsInput = false;
            PlayClipCancelSFX();
            ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
        }
    }

    private void DrawOptionsGUI()
    {
        // Draws nothing while another HUD is active, and draws the credits movie in place of the
        // menu while it plays.
        if (m_gameManager.State == GameManager.GameState.STATE_ActiveHUD)
        {
            return;
        }

        if (m_playingCredits)
        {
            DrawCredits();
            return;
        }

        m_titleStyle.normal.background = m_gameManager.GUI.m_backgroundMedium;

        // At 1920x1080 the panel is 672 by 648 at (624, 162). The inner group is inset by 5% of
        // the panel's height, 32.4 pixels, on each side, which gives 607.2 by 583.2.
        Rect backgroundBox = new Rect(0.325f * Screen.width, 0.15f * Screen.height, 0.35f * Screen.width, 0.6f * Screen.height);
        GUI.Label(backgroundBox, string.Empty, m_titleStyle);

        Rect inputBox = new Rect(backgroundBox.xMin + 0.05f * backgroundBox.height, backgroundBox.yMin + 0.05f * backgroundBox.height,
                                 backgroundBox.width - 0.1f * backgroundBox.height, 0.9f * backgroundBox.height);
        GUI.BeginGroup(inputBox);

        m_titleStyle.normal.background = m_gameManager.GUI.m_backgroundTitle;
        GUI.Label(new Rect(0.15f * inputBox.width, 0.025f * inputBox.height, 0.7f * inputBox.width, 0.15f * inputBox.height), string.Empty, m_titleStyle);
        m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(44);
        m_textStyle.normal.textColor = Color.black;
        m_textStyle.alignment = TextAnchor.MiddleCenter;
        m_textStyle.fontStyle = FontStyle.Normal;
        GUI.Label(new Rect(0.0f, 0.0f, inputBox.width, 0.2f * inputBox.height), Localize.String("OPTIONS"), m_textStyle); 

        m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(34);
        if (m_currentOptionSelection == OptionsSelection.OPTION_Back)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        // Each button's tooltip is the part of its OptionsSelection name after "OPTION_". The
        // tooltip block at the end turns it back into the enum for hover.
        if (GUI.Button(new Rect(0.0f, 0.21f * inputBox.height, inputBox.width, 0.13f * inputBox.height), new GUIContent(Localize.String("Back"), "Back"), m_textStyle))
        {
            m_acceptingOptionsInput = false;
            PlayClipCancelSFX();
            ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
        }

        if (m_currentOptionSelection == OptionsSelection.OPTION_Journal)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if (GUI.Button(new Rect(0.0f, 0.34f * inputBox.height, inputBox.width, 0.13f * inputBox.height), new GUIContent(Localize.String("Discoveries"), "Journal"), m_textStyle))
        {
            m_acceptingOptionsInput = false;
            m_gameManager.GUI.ActivateJournal(null, false, JournalPage.PAGE_Invalid);
        }

        if (m_currentOptionSelection == OptionsSelection.OPTION_Settings)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if (GUI.Button(new Rect(0.0f, 0.47f * inputBox.height, inputBox.width, 0.13f * inputBox.height), new GUIContent(Localize.String("Settings"), "Settings"), m_textStyle))
        {
            m_acceptingOptionsInput = false;
            m_gameManager.GUI.ActivateSettingsHUD(null, false);
        }

        if (m_currentOptionSelection == OptionsSelection.OPTION_Controls)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if(GUI.Button(new Rect(0.0f, 0.6f * inputBox.height, inputBox.width, 0.13f * inputBox.height), new GUIContent(Localize.String("Controls"), "Controls"), m_textStyle))
        {
            m_acceptingOptionsInput = false;
            // A mouse click always opens the controls overlay for the keyboard.
            m_gameManager.GUI.ActivateControlsHUD(InputType.INPUT_Keyboard, false, null);
        }

        if (m_currentOptionSelection == OptionsSelection.OPTION_Credits)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if (GUI.Button(new Rect(0.0f, 0.73f * inputBox.height, inputBox.width, 0.13f * inputBox.height), new GUIContent(Localize.String("Credits"), "Credits"), m_textStyle))
        {
            m_acceptingOptionsInput = false;
            if (m_creditsMovie != null)
            {
                StartCoroutine("PlayCredits");
            }
        }

        if (m_currentOptionSelection == OptionsSelection.OPTION_Delete && !m_onDeleteConfirmation)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if (GUI.Button(new Rect(0.0f, 0.86f * inputBox.height, inputBox.width, 0.13f * inputBox.height), new GUIContent(Localize.String("Delete Save Data"), "Delete"), m_textStyle))
        {
            m_acceptingOptionsInput = false;
            PlayClipMenuOpenSFX();
            m_onDeleteConfirmation = true;
            m_currentDeleteSelection = DeleteConfirmation.DELETE_Decline;
        }

        GUI.EndGroup();

        if (m_onDeleteConfirmation)
        {
            m_titleStyle.normal.background = m_gameManager.GUI.m_backgroundSmall;
            // With the constant at 0.25, the box starts a quarter of the screen width from the
            // left, which centres this half-width box. Its inner margins use the options panel's
            // height: 64.8 pixels horizontally and 32.4 vertically at 1080 high.
            Rect deleteConfirmBox = new Rect(TIME_TILL_RESET_INPUT_ACCEPT * Screen.width, 0.775f * Screen.height, 0.5f * Screen.width, 0.2f * Screen.height);
            GUI.Label(deleteConfirmBox, string.Empty, m_titleStyle);
            Rect confirmBox = new Rect(deleteConfirmBox.xMin + 0.1f * backgroundBox.height, deleteConfirmBox.yMin + 0.05f * backgroundBox.height,
                                       deleteConfirmBox.width - 0.2f * backgroundBox.height, deleteConfirmBox.height - 0.1f * backgroundBox.height);
            GUI.BeginGroup(confirmBox);

            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(34);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            m_textStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(0.0f, 0.0f, confirmBox.width, 0.6f * confirmBox.height), Localize.String("Note: Deleting Save Data Will Erase All Progress!"), m_textStyle);

            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(32);
            // The two branches differ only in which button is drawn green; both buttons act the
            // same way when clicked in either branch.
            if (m_currentDeleteSelection == DeleteConfirmation.DELETE_Decline)
            {
                m_textStyle.normal.textColor = Color.green;
                if (GUI.Button(new Rect(0.1f * confirmBox.width, 0.65f * confirmBox.height, 0.4f * confirmBox.width, 0.35f * confirmBox.height),
                               new GUIContent(Localize.String("Decline"), "Decline"), m_textStyle))
                {
                    m_onDeleteConfirmation = false;
                    PlayClipCancelSFX();
                }

                m_textStyle.normal.textColor = Color.white;
                if (GUI.Button(new Rect(0.5f * confirmBox.width, 0.65f * confirmBox.height, 0.4f * confirmBox.width, 0.35f * confirmBox.height),
                               new GUIContent(Localize.String("Confirm"), "Confirm"), m_textStyle))
                {
                    m_onDeleteConfirmation = false;
                    PlayConfirmSFX();
                    PersistentManager.DeleteAllSaveData();
                    StartCoroutine("InitializeCharacterSelect");
                }
            }
            else
            {
                m_textStyle.normal.textColor = Color.white;
                if (GUI.Button(new Rect(0.1f * confirmBox.width, 0.65f * confirmBox.height, 0.4f * confirmBox.width, 0.35f * confirmBox.height),
                               new GUIContent(Localize.String("Decline"), "Decline"), m_textStyle))
                {
                    m_onDeleteConfirmation = false;
                    PlayClipCancelSFX();
                }

                m_textStyle.normal.textColor = Color.green;
                if (GUI.Button(new Rect(0.5f * confirmBox.width, 0.65f * confirmBox.height, 0.4f * confirmBox.width, 0.35f * confirmBox.height),
                               new GUIContent(Localize.String("Confirm"), "Confirm"), m_textStyle))
                {
                    m_onDeleteConfirmation = false;
                    PlayConfirmSFX();
                    PersistentManager.DeleteAllSaveData();
                    StartCoroutine("InitializeCharacterSelect");
                }
            }

            GUI.EndGroup();
        }

        if (GUI.tooltip.Length > 0)
        {
            if (!m_onDeleteConfirmation)
            {
                try
                {
                    // Enum.Parse throws for names that are not members, so a tooltip with no
                    // matching OPTION_ name falls into the empty catch. For example, "Journal"
                    // becomes OPTION_Journal, which selects the second list entry.
                    OptionsSelection currentString = (OptionsSelection)Enum.Parse(typeof(OptionsSelection), "OPTION_" + GUI.tooltip);
                    switch(currentString)
                    {
                        case OptionsSelection.OPTION_Back:
                            if (m_currentOptionSelection != OptionsSelection.OPTION_Back)
                            {
                                m_currentOptionSelection = OptionsSelection.OPTION_Back;
                                PlayTickSFX();
                            }
                            break;
                        case OptionsSelection.OPTION_Journal:
                            if (m_currentOptionSelection != OptionsSelection.OPTION_Journal)
                            {
                                m_currentOptionSelection = OptionsSelection.OPTION_Journal;
                                PlayTickSFX();
                            }
                            break;
                        case OptionsSelection.OPTION_Settings:
                            if (m_currentOptionSelection != OptionsSelection.OPTION_Settings)
                            {
                                m_currentOptionSelection = OptionsSelection.OPTION_Settings;
                                PlayTickSFX();
                            }
                            break;
                        case OptionsSelection.OPTION_Controls:
                            if (m_currentOptionSelection != OptionsSelection.OPTION_Controls)
                            {
                                m_currentOptionSelection = OptionsSelection.OPTION_Controls;
                                PlayTickSFX();
                            }
                            break;
                        case OptionsSelection.OPTION_Credits:
                            if (m_currentOptionSelection != OptionsSelection.OPTION_Credits)
                            {
                                m_currentOptionSelection = OptionsSelection.OPTION_Credits;
                                PlayTickSFX();
                            }
                            break;
                        case OptionsSelection.OPTION_Delete:
                            if (m_currentOptionSelection != OptionsSelection.OPTION_Delete)
                            {
                                m_currentOptionSelection = OptionsSelection.OPTION_Delete;
                                PlayTickSFX();
                            }
                            break;
                    }
                }
                catch
                {
                    ; // NO OP ON DEFAULT
                }
            }
            else
            {
                try
                {
                    // While the prompt is open the list buttons are still drawn, so hovering over
                    // them gives names such as "DELETE_Back", which fail to parse and fall into
                    // the catch. Only "Decline" and "Confirm" change the choice.
                    DeleteConfirmation currentChoice = (DeleteConfirmation)Enum.Parse(typeof(DeleteConfirmation), "DELETE_" + GUI.tooltip);
                    if (currentChoice == DeleteConfirmation.DELETE_Decline && currentChoice != m_currentDeleteSelection)
                    {
                        m_currentDeleteSelection = currentChoice;
                        PlayTickSFX();
                    }
                    else if (currentChoice == DeleteConfirmation.DELETE_Confirm && currentChoice != m_currentDeleteSelection)
                    {
                        m_currentDeleteSelection = currentChoice;
                        PlayTickSFX();
                    }
                }
                catch
                {
                    ; // NO OP ON DEFAULT
                }
            }
        }
    }

    /// <summary>
    /// Restarts the credits movie from the start (Stop, then Play), covers the switch with a short
    /// fade out and back in, and only then sets m_playingCredits. The menu therefore stays on
    /// screen for the first 0.125 seconds.
    /// </summary>
    private IEnumerator PlayCredits()
    {
        m_creditsMovie.Stop();
        m_creditsMovie.Play();
        Camera.main.GetComponent<Fade>().FadeOut(0.125f, null, 0.0f, true);
        yield return new WaitForSeconds(0.125f);
        Camera.main.GetComponent<Fade>().FadeIn(0.125f, null, 0.0f, true);
        m_playingCredits = true;
    }

    /// <summary>
    /// Clearing the flag first brings the menu back at once. UpdateCredits has already closed
    /// input, so the press that ended the credits does not also act on the menu that reappears.
    /// </summary>
    private IEnumerator StopCredits()
    {
        m_playingCredits = false;
        m_creditsMovie.Stop();
        Camera.main.GetComponent<Fade>().FadeIn(0.125f, null, 0.0f, false);
        yield return new WaitForSeconds(0.125f);
        m_acceptingOptionsInput = false;
    }

    private void UpdateCredits()
    {
        // Credits end on accept or cancel, or when the movie stops playing by itself.
        if (InputManager.PressingAcceptAny() || InputManager.PressingCancelAny() || !m_creditsMovie.isPlaying)
        {
            m_acceptingOptionsInput = false;
            StartCoroutine("StopCredits");
        }
    }

    private void DrawCredits()
    {
        // Stretched over the whole screen regardless of the movie's own aspect ratio.
        GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), m_creditsMovie, ScaleMode.StretchToFill);
    }

    /// <summary>
    /// Difficulty select input. Everything is ignored once a new game has been requested.
    /// </summary>
    private void CheckDifficltyInput()
    {
        if (m_loadingGame)
        {
            return;
        }

        if (!m_acceptingDifficultyInput)
        {
            m_acceptingDifficultyTimer += Time.deltaTime;
            if (m_acceptingDifficultyTimer >= TIME_TILL_RESET_INPUT_ACCEPT)
            {
                m_acceptingDifficultyInput = true;
                m_acceptingDifficultyTimer = 0.0f;
            }
        }
        else if (InputManager.PressingUpAny())
        {
            // Up from Baby wraps to the last allowed entry: Rage once the game has been beaten,
            // Normal before. The test against 0 works because DIFF_Baby has value 0.
            --m_currentDifficulty;
            if (m_currentDifficulty < 0)
            {
                if (PersistentManager.GetGameDefeated())
                {
                    m_currentDifficulty = DifficultySelection.DIFF_Rage;
                }
                else
                {
                    m_currentDifficulty = DifficultySelection.DIFF_Normal;
                }
            }

            m_acceptingDifficultyInput = false;
            PlayTickSFX();
        }
        else if (InputManager.PressingDownAny())
        {
            // Down past the last allowed entry wraps to Baby, so the keys can reach Rage only
            // after PersistentManager reports the game as beaten.
            ++m_currentDifficulty;
            if (PersistentManager.GetGameDefeated())
            {
                if (m_currentDifficulty > DifficultySelection.DIFF_Rage)
                {
                    m_currentDifficulty = DifficultySelection.DIFF_Baby;
                }
            }
            else
            {
                if (m_currentDifficulty > DifficultySelection.DIFF_Normal)
                {
                    m_currentDifficulty = DifficultySelection.DIFF_Baby;
                }
            }

            m_acceptingDifficultyInput = false;
            PlayTickSFX();
        }
        else if (InputManager.PressingAcceptAny())
        {
            // The cast converts by underlying value, so DIFF_Baby, DIFF_Normal and DIFF_Rage (0,
            // 1, 2) become whichever GameDifficulty members share those values.
            m_gameManager.Difficulty = (GameManager.GameDifficulty)m_currentDifficulty;
            m_acceptingDifficultyInput = false;
            PlayConfirmSFX();
            m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_NewGame);
            // Set after ChangeLevel, so every later frame returns early and the request is never
            // repeated.
            m_loadingGame = true;
        }
        else if (InputManager.PressingCancelAny())
        {
            m_acceptingDifficultyInput = false;
            PlayClipCancelSFX();
            // Going back reopens character select with player one's last device. Both players
            // choose again from slot 0, because leaving this screen freed every character and slid
            // out every model.
            ChangeTitleScreen(TitleScreens.SCREEN_CharacterSelect, m_gameManager.PlayerInputs[0]);
        }
    }

    /// <summary>
    /// Draws the difficulty list. A click starts a new game directly, but only while input is open
    /// and no load is underway; Rage also requires the game to have been beaten.
    /// </summary>
    private void DrawDifficultyGUI()
    {
        m_titleStyle.normal.background = m_gameManager.GUI.m_backgroundMedium;
        Rect backgroundBox = new Rect(0.325f * Screen.width, 0.15f * Screen.height, 0.35f * Screen.width, 0.6f * Screen.height);
        GUI.Label(backgroundBox, string.Empty, m_titleStyle);
        Rect inputBox = new Rect(backgroundBox.xMin + 0.05f * backgroundBox.height, backgroundBox.yMin + 0.05f * backgroundBox.height,
                                 backgroundBox.width - 0.1f * backgroundBox.height, 0.9f * backgroundBox.height);
        GUI.BeginGroup(inputBox);

        m_titleStyle.normal.background = m_gameManager.GUI.m_backgroundTitle;
        GUI.Label(new Rect(0.15f * inputBox.width, 0.025f * inputBox.height, 0.7f * inputBox.width, 0.15f * inputBox.height), string.Empty, m_titleStyle);
        m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(44);
        m_textStyle.normal.textColor = Color.black;
        m_textStyle.alignment = TextAnchor.MiddleCenter;
        m_textStyle.fontStyle = FontStyle.Normal;
        GUI.Label(new Rect(0.0f, 0.0f, inputBox.width, 0.2f * inputBox.height), Localize.String("DIFFICULTY"), m_textStyle); 
        
        m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(34);

        if (m_currentDifficulty == DifficultySelection.DIFF_Baby)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if (GUI.Button(new Rect(0.0f, 0.3f * inputBox.height, inputBox.width, 0.2f * inputBox.height), new GUIContent(Localize.String("Baby Mode"), "Baby"), m_textStyle)
            && m_acceptingDifficultyInput && !m_loadingGame)
        {
            m_acceptingDifficultyInput = false;
            m_gameManager.Difficulty = GameManager.GameDifficulty.DIFFICULTY_Baby;
            m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_NewGame);
            m_loadingGame = true;
        }

        if (m_currentDifficulty == DifficultySelection.DIFF_Normal)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if (GUI.Button(new Rect(0.0f, 0.5f * inputBox.height, inputBox.width, 0.2f * inputBox.height), new GUIContent(Localize.String("Normal Mode"), "Normal"), m_textStyle)
            && m_acceptingDifficultyInput && !m_loadingGame)
        {
            m_acceptingDifficultyInput = false;
            m_gameManager.Difficulty = GameManager.GameDifficulty.DIFFICULTY_Normal;
            m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_NewGame);
            m_loadingGame = true;
        }

        // Rage is drawn grey until the game has been beaten.
        if (!PersistentManager.GetGameDefeated())
        {
            m_textStyle.normal.textColor = Color.grey;
        }
        else if (m_currentDifficulty == DifficultySelection.DIFF_Rage)
        {
            m_textStyle.normal.textColor = Color.green;
        }
        else
        {
            m_textStyle.normal.textColor = Color.white;
        }
        if (GUI.Button(new Rect(0.0f, 0.7f * inputBox.height, inputBox.width, 0.2f * inputBox.height), new GUIContent(Localize.String("Rage Mode"), "Rage"), m_textStyle)
            && PersistentManager.GetGameDefeated() && m_acceptingDifficultyInput && !m_loadingGame)
        {
            m_acceptingDifficultyInput = false;
            m_gameManager.Difficulty = GameManager.GameDifficulty.DIFFICULTY_Rage;
            m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_NewGame);
            m_loadingGame = true;
        }

        GUI.EndGroup();
        // Hover picks a difficulty by tooltip name. A locked Rage ignores hover, and nothing
        // changes once loading has begun.
        if (GUI.tooltip.Length > 0 && !m_loadingGame)
        {
            switch (GUI.tooltip)
            {
                case "Baby":
                    if (m_currentDifficulty != DifficultySelection.DIFF_Baby)
                    {
                        m_currentDifficulty = DifficultySelection.DIFF_Baby;
                        PlayTickSFX();
                    }
                    break;
                case "Normal":
                    if (m_currentDifficulty != DifficultySelection.DIFF_Normal)
                    {
                        m_currentDifficulty = DifficultySelection.DIFF_Normal;
                        PlayTickSFX();
                    }
                    break;
                case "Rage":
                    if (PersistentManager.GetGameDefeated() && m_currentDifficulty != DifficultySelection.DIFF_Rage)
                    {
                        m_currentDifficulty = DifficultySelection.DIFF_Rage;
                        PlayTickSFX();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Polls the leaderboard download, pages through ten entries at a time, cycles boards with the
    /// dash buttons, and leaves on cancel. A download that has not completed after 30 seconds is
    /// marked as failed.
    /// </summary>
    private void UpdateLeaderboards()
    {
        if (!m_failedDownload)
        {
            // Readiness is copied from Leaderboards.LeaderboardDownloaded every frame until a
            // failure is recorded.
            m_readyToReadBoard = Leaderboards.LeaderboardDownloaded;
        }

        if (!m_acceptingLeaderInput)
        {
            m_leaderInputTimer += Time.deltaTime;
            if (m_leaderInputTimer >= TIME_TILL_RESET_INPUT_ACCEPT)
            {
                m_leaderInputTimer = 0.0f;
                m_acceptingLeaderInput = true;
            }
        }

        if (m_readyToReadBoard && !m_failedDownload)
        {
            // Ten entries per page: 23 entries give CeilToInt(2.3) = 3 pages, and 0 entries give 0
            // pages.
            m_totalPages = Mathf.CeilToInt(Leaderboards.LeaderboardEntryCount / 10.0f);

            if (m_acceptingLeaderInput)
            {
                if (InputManager.PressingRightAny())
                {
                    // Page numbers wrap: right from the last page goes to page 1, and left from
                    // page 1 goes to the last page.
                    ++m_currentPage;
                    if (m_currentPage > m_totalPages)
                    {
                        m_currentPage = 1;
                    }
                    PlayTickSFX();
                    m_acceptingLeaderInput = false;
                }
                else if (InputManager.PressingLeftAny())
                {
                    --m_currentPage;
                    if (m_currentPage < 1)
                    {
                        m_currentPage = m_totalPages;
                    }
                    PlayTickSFX();
                    m_acceptingLeaderInput = false;
                }
            }
        }
        else
        {
            // Counts time spent waiting for the download; a board switch resets the timer to 0.
            m_failedDownloadTimer += Time.deltaTime;
            if (m_failedDownloadTimer >= 30.0f)
            {
                m_failedDownload = true;
            }
        }

        if (m_acceptingLeaderInput)
        {
            // The dash buttons cycle from FastestTimeBaby through FastestTimeRage with
            // wrap-around, which relies on the boards between them being consecutive enum values.
            // Each switch starts a new download and returns to page 1. These checks run even while
            // a download is pending.
            if (InputManager.PressingRightDash(InputType.INPUT_Any))
            {
                m_readyToReadBoard = false;
                if (m_currentLeaderboard == LeaderboardType.LEADERBOARD_FastestTimeRage)
                {
                    m_currentLeaderboard = LeaderboardType.LEADERBOARD_FastestTimeBaby;
                }
                else
                {
                    ++m_currentLeaderboard;
                }
                PlayTickSFX();
                Leaderboards.GetLeaderboardEntries(m_currentLeaderboard);
                m_currentPage = 1;
                m_failedDownloadTimer = 0.0f;
            }
            else if (InputManager.PressingLeftDash(InputType.INPUT_Any))
            {
                m_readyToReadBoard = false;
                if (m_currentLeaderboard == LeaderboardType.LEADERBOARD_FastestTimeBaby)
                {
                    m_currentLeaderboard = LeaderboardType.LEADERBOARD_FastestTimeRage;
                }
                else
                {
                    --m_currentLeaderboard;
                }
                PlayTickSFX();
                Leaderboards.GetLeaderboardEntries(m_currentLeaderboard);
                m_currentPage = 1;
                m_failedDownloadTimer = 0.0f;
            }
            else if (InputManager.PressingCancelAny())
            {
                // Cancel returns to the title through the logo intro.
                PlayClipCancelSFX();
                ChangeTitleScreen(TitleScreens.SCREEN_PreTitle);
            }
        }
    }

    /// <summary>
    /// Draws the leaderboard: a title, the current board's name with arrows, a page counter, and
    /// then either the entries, a downloading note or a connection error.
    /// </summary>
    private void DrawLeaderboardsGUI()
    {
        m_leaderStyle.normal.background = m_gameManager.GUI.m_backgroundJournal;
        GUI.Label(new Rect(0.0f, 0.0f, Screen.width, Screen.height), string.Empty, m_leaderStyle);

        m_leaderStyle.normal.background = m_gameManager.GUI.m_backgroundDescription;
        GUI.Label(new Rect(0.35f * Screen.width, 0.03f * Screen.height, 0.3f * Screen.width, 0.08f * Screen.height), string.Empty, m_leaderStyle);
        m_textStyle.normal.background = null;
        m_textStyle.normal.textColor = Color.white;
        m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(42);
        m_textStyle.alignment = TextAnchor.MiddleCenter;
        GUI.Label(new Rect(0.35f * Screen.width, 0.03f * Screen.height, 0.3f * Screen.width, 0.08f * Screen.height), "Fastest Win", m_textStyle);
        GUI.Label(new Rect(0.35f * Screen.width, 0.14f * Screen.height, 0.3f * Screen.width, 0.08f * Screen.height), m_currentLeaderboard.Text(), m_textStyle);

        float arrowWidth = 0.05f * Screen.height;
        m_leaderStyle.normal.background = m_gameManager.GUI.m_leftArrow;
        // The arrows flank the board name. Each is a square with a side of 5% of screen height,
        // centred in the name's 8% band, and a click does what the dash buttons do.
        if (GUI.Button(new Rect(0.35f * Screen.width - arrowWidth, 0.14f * Screen.height + 0.5f * (0.08f * Screen.height - arrowWidth), arrowWidth, arrowWidth),
            string.Empty, m_leaderStyle))
        {
            if (m_currentLeaderboard == LeaderboardType.LEADERBOARD_FastestTimeBaby)
            {
                m_currentLeaderboard = LeaderboardType.LEADERBOARD_FastestTimeRage;
            }
            else
            {
                --m_currentLeaderboard;
            }
            m_readyToReadBoard = false;
            PlayTickSFX();
            Leaderboards.GetLeaderboardEntries(m_currentLeaderboard);
            m_currentPage = 1;
            m_failedDownloadTimer = 0.0f;
        }
        m_leaderStyle.normal.background = m_gameManager.GUI.m_rightArrow;
        if (GUI.Button(new Rect(0.65f * Screen.width, 0.14f * Screen.height + 0.5f * (0.08f * Screen.height - arrowWidth), arrowWidth, arrowWidth),
            string.Empty, m_leaderStyle))
        {
            if (m_currentLeaderboard == LeaderboardType.LEADERBOARD_FastestTimeRage)
            {
                m_currentLeaderboard = LeaderboardType.LEADERBOARD_FastestTimeBaby;
            }
            else
            {
                ++m_currentLeaderboard;
            }
            m_readyToReadBoard = false;
            PlayTickSFX();
            Leaderboards.GetLeaderboardEntries(m_currentLeaderboard);
            m_currentPage = 1;
            m_failedDownloadTimer = 0.0f;
        }

        // Page counter box near the top right. The page numbers appear only once the board is
        // ready.
        Rect pageBox = new Rect(0.9f * Screen.width - 0.05f * Screen.height, 0.03f * Screen.height, 0.1f * Screen.width, 0.1f * Screen.height);

        m_leaderStyle.normal.background = m_gameManager.GUI.m_backgroundJournalNumbers;
        GUI.BeginGroup(pageBox, m_leaderStyle);
        m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(36);
        GUI.Label(new Rect(0.0f, 0.0f, pageBox.width, 0.5f * pageBox.height), "Page", m_textStyle);
        if (m_readyToReadBoard)
        {
            GUI.Label(new Rect(0.0f, 0.5f * pageBox.height, pageBox.width, 0.5f * pageBox.height), String.Format("{0}/{1}", m_currentPage, m_totalPages), m_textStyle);
        }
        GUI.EndGroup();

        Rect displayBox = new Rect(0.05f * Screen.height, 0.25f * Screen.height, Screen.width - 0.1f * Screen.height, 0.7f * Screen.height);
        m_leaderStyle.normal.background = m_gameManager.GUI.m_backgroundJournalDescription;
        GUI.BeginGroup(displayBox, m_leaderStyle);
        if (!m_failedDownload)
        {
            if (m_readyToReadBoard)
            {
                // A finished download with no entries shows "No Entries" instead of the table.
                if (Leaderboards.LeaderboardEntryCount == 0)
                {
                    m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(50);
                    m_textStyle.alignment = TextAnchor.MiddleCenter;
                    GUI.Label(new Rect(0.0f, 0.0f, displayBox.width, displayBox.height), "No Entries", m_textStyle);
                }
                else
                {
                    string currentName = string.Empty;
                    string currentTime = string.Empty;

                    m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(40);
                    m_textStyle.alignment = TextAnchor.MiddleLeft;
                    GUI.Label(new Rect(0.05f * displayBox.width, 0.05f * displayBox.height, 0.1f * displayBox.width, 0.08f * displayBox.height), "Rank", m_textStyle);
                    GUI.Label(new Rect(0.2f * displayBox.width, 0.05f * displayBox.height, 0.55f * displayBox.width, 0.08f * displayBox.height), "Player", m_textStyle);
                    m_textStyle.alignment = TextAnchor.MiddleRight;
                    GUI.Label(new Rect(0.95f * displayBox.width, 0.05f * displayBox.height, 0.0f, 0.08f * displayBox.height), "Time", m_textStyle);

                    m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(36);
                    for (int i = 1; i <= 10; ++i)
                    {
                        // Row i of page p shows entry (p - 1) * 10 + i - 1, so row 1 of page 2 is
                        // entry 10, shown as rank 11. Rows start two row-heights down, each 7.7%
                        // of the box height, below the header at 5%.
                        int displayPosition = ((m_currentPage - 1) * 10) + (i - 1);
                        if (displayPosition < Leaderboards.LeaderboardEntryCount)
                        {
                            currentName = string.Empty;
                            currentTime = string.Empty;
                            // A failed read logs a warning, and the row is still drawn with the
                            // name and time strings returned through the out parameters.
                            if (!Leaderboards.GetLeaderboardEntry(displayPosition, out currentName, out currentTime))
                            {
                                Debug.LogWarning("Unable To Read From Leaderboard");
                            }

                            m_textStyle.alignment = TextAnchor.MiddleLeft;
                            // Word wrap is turned off for rank and name and back on for the time.
                            // The shared style keeps the last setting for later labels.
                            m_textStyle.wordWrap = false;
                            GUI.Label(new Rect(0.05f * displayBox.width, (i + 1) * (0.077f * displayBox.height),
                                                    0.1f * displayBox.width, 0.077f * displayBox.height), (displayPosition + 1).ToString(), m_textStyle);
                            GUI.Label(new Rect(0.2f * displayBox.width, (i + 1) * (0.077f * displayBox.height),
                                                    0.55f * displayBox.width, 0.077f * displayBox.height), currentName, m_textStyle);
                            m_textStyle.alignment = TextAnchor.MiddleRight;
                            m_textStyle.wordWrap = true;
                            GUI.Label(new Rect(0.95f * displayBox.width, (i + 1) * (0.077f * displayBox.height),
                                                    0.0f, 0.077f * displayBox.height), currentTime, m_textStyle);
                        }
                    }
                }
            }
            else
            {
                // Until the board is ready, the box shows a downloading message.
                m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(50);
                m_textStyle.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect(0.0f, 0.0f, displayBox.width, displayBox.height), "Downloading Leaderboard", m_textStyle);
            }
            GUI.EndGroup();

            // Page arrows appear only when there are more than ten entries, halfway down the
            // screen at its left and right edges.
            if (m_readyToReadBoard && Leaderboards.LeaderboardEntryCount > 10)
            {
                float arrowSize = 0.075f * Screen.height;
                m_leaderStyle.normal.background = m_gameManager.GUI.m_leftArrow;
                if (GUI.Button(new Rect(0.015f * Screen.width, 0.6f * Screen.height - 0.5f * arrowSize, arrowSize, arrowSize),
                               string.Empty, m_leaderStyle))
                {
                    --m_currentPage;
                    if (m_currentPage < 1)
                    {
                        m_currentPage = m_totalPages;
                    }
                    PlayTickSFX();
                }

                m_leaderStyle.normal.background = m_gameManager.GUI.m_rightArrow;
                if (GUI.Button(new Rect(0.985f * Screen.width - arrowSize, 0.6f * Screen.height - 0.5f * arrowSize, arrowSize, arrowSize),
                               string.Empty, m_leaderStyle))
                {
                    ++m_currentPage;
                    if (m_currentPage > m_totalPages)
                    {
                        m_currentPage = 1;
                    }
                    PlayTickSFX();
                }
            }
        }
        else
        {
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(50);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            // On failure the group is closed before the label is drawn, so the error message uses
            // displayBox in screen coordinates and covers the same area the group occupied.
            GUI.EndGroup();
            GUI.Label(displayBox, "Unable To Connect To Server", m_textStyle);
        }
    }

    /// <summary>
    /// Small wrappers that route every menu sound through SoundManager.PlayOneShotMenuAudio.
    /// </summary>
    private void PlayConfirmSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }

    private void PlayTickSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuTick);
    }

    private void PlayClipMenuOpenSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuOpen);
    }

    private void PlayClipCancelSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuCancel);
    }

    private void PlayFailSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_Fail);
    }

    /// <summary>
    /// Each per-character selection sound plays SOUND_MenuConfirm.
    /// </summary>
    private void PlayMemnonSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }
    private void PlayTheseusSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }

    private void PlayGilgameshFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }

    private void PlayChulainnSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }

    private void PlayGhatSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }

    private void PlayMidasSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }

    private void PlayHanumanSFX()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
    }

    /// <summary>
    /// Plays the lock-in sound for slots 0..6; any other index plays nothing.
    /// </summary>
    private void PlayerSelection(int Selection)
    {
        switch (Selection)
        {
            case 0:
                PlayMemnonSFX();
                break;
            case 1:
                PlayTheseusSFX();
                break;
            case 2:
                PlayGilgameshFX();
                break;
            case 3:
                PlayChulainnSFX();
                break;
            case 4:
                PlayGhatSFX();
                break;
            case 5:
                PlayMidasSFX();
                break;
            case 6:
                PlayHanumanSFX();
                break;
        }
    }
}
