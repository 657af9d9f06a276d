/*
 * Runs the end-of-run screen: it shows either a death journal with per-player stats or, after a
 * non-death ending, a credits movie followed by the same journal. Start picks the default button
 * and launches EnterScene, which plays music or starts PlayCredits, saves unlocks and stats, loads
 * the saved death shot image, and only then sets m_drawScene. While m_drawScene is set, Update and
 * OnGUI read and write the same selection, stat-player and unlock fields. The first confirm starts
 * LoopUnlocks if anything was unlocked or locked, later confirms skip panels, and the final
 * confirm calls GameManager.ChangeLevel once, guarded by m_canChangeLevel.
 */
using UnityEngine;
using System.Collections;

public class GameOverScreen : MonoBehaviour
{
    public Texture2D m_backgroundTexture;
    public Texture2D m_bigBorderTexture;
    public Texture2D m_smallBorderTexture;
    public Texture2D m_parchmentTexture;
    public GUIStyle m_textStyle;
    private GameManager m_gameManager;
    private GUIStyle m_imageStyle;
    /// <summary>
    /// Texture read from Deathshot.png in the persistent data path by EnterScene; it is null until
    /// that load finishes.
    /// </summary>
    private Texture2D m_deathShot;
    /// <summary>
    /// When assigned, it plays in PlayCredits, and while it is playing OnGUI draws only the movie,
    /// full screen.
    /// </summary>
    public MovieTexture m_creditsMovie;

    private const float ZOOM_AMOUNT = 0.25f;
    /// <summary>
    /// Seconds each unlock or lock panel stays up before LoopUnlocks advances to the next one.
    /// </summary>
    private const float TIME_ON_UNLOCK = 5f;
    /// <summary>
    /// Serves both as the credits fade time and as the safety margin before the movie ends: the
    /// credits loop stops at duration minus twice this, 0.5 s early.
    /// </summary>
    private const float TIME_TILL_RESET_INPUT_ACCEPT = 0.25f;
    private enum Selection
    {
        SELECTION_Quit,
        SELECTION_Restart
    }

    /// <summary>
    /// These two fields are not read or written in this class.
    /// </summary>
    private string m_unlockString;
    private Rect m_unlockRect;

    /// <summary>
    /// Set only at the end of EnterScene; until then Update ignores input and OnGUI draws nothing
    /// but the credits.
    /// </summary>
    private bool m_drawScene;
    /// <summary>
    /// Stays true once LoopUnlocks starts, switching OnGUI from the stats page to the unlock panels
    /// and making a confirm skip panels instead of starting the loop again.
    /// </summary>
    private bool m_drawUnlocks;
    /// <summary>
    /// True while the locked-character panel is shown, before the first unlock; LoopUnlocks clears
    /// it on the first advance.
    /// </summary>
    private bool m_drawLocks;
    /// <summary>
    /// Cleared as soon as a level change is requested, so repeated presses or clicks cannot call
    /// ChangeLevel a second time.
    /// </summary>
    private bool m_canChangeLevel;
    /// <summary>
    /// Index into UnlockManager.Unlocks for the panel on screen; it is -1 while the
    /// locked-character panel comes first.
    /// </summary>
    private int m_unlockIndex;
    /// <summary>
    /// Seconds spent on the current panel; setting it to TIME_ON_UNLOCK makes LoopUnlocks advance
    /// on its next frame.
    /// </summary>
    private float m_unlockTimer;
    /// <summary>
    /// Which player's stats are shown, 0 or 1; player 1 can be reached only when more than one
    /// player is in the game.
    /// </summary>
    private int m_currentStatPlayer;
    /// <summary>
    /// Only SELECTION_Quit can be chosen after a non-death ending, because every control that moves
    /// to Restart requires LostToDeath.
    /// </summary>
    private Selection m_currentSelection;

    void Awake()
    {
        m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        m_drawScene = false;
        m_drawUnlocks = false;
        m_drawLocks = false;
        m_unlockIndex = 0;
        m_unlockTimer = 0f;
        m_currentStatPlayer = 0;
    }
    void Start()
    {
        m_canChangeLevel = true;
        m_imageStyle = new GUIStyle();
        // m_deathShot is still null here; EnterScene assigns the style background again once the
        // image has loaded.
        m_imageStyle.normal.background = m_deathShot;
        // After a death, Restart is preselected; otherwise Quit is the only button shown.
        if(m_gameManager.LostToDeath)
        {
            m_currentSelection = Selection.SELECTION_Restart;
        }
        else
        {
            m_currentSelection = Selection.SELECTION_Quit;
        }

        StartCoroutine("EnterScene");
    }

    void Update()
    {
        // Branches form one else-if chain, so at most one action happens per frame, and stat
        // switching is checked before button selection.
        if (m_drawScene)
        {
            // stat switching
            if (m_gameManager.NumPlayers > 1 && m_currentStatPlayer == 0 && InputManager.PressingRightDash(InputType.INPUT_Any))
            {
                m_currentStatPlayer = 1;
                PlaySoundTick();
            }
            else if (m_gameManager.NumPlayers > 1 && m_currentStatPlayer == 1 && InputManager.PressingLeftDash(InputType.INPUT_Any))
            {
                m_currentStatPlayer = 0;
                PlaySoundTick();
            }
            else if(m_gameManager.LostToDeath && m_canChangeLevel &&
               InputManager.PressingRightAny() && m_currentSelection == Selection.SELECTION_Quit)
            {
                PlaySoundTick();
                m_currentSelection = Selection.SELECTION_Restart;
            }
            else if (m_gameManager.LostToDeath && m_canChangeLevel &&
                    InputManager.PressingLeftAny() && m_currentSelection == Selection.SELECTION_Restart)
            {
                PlaySoundTick();
                m_currentSelection = Selection.SELECTION_Quit;
            }
            else if(m_canChangeLevel)
            {
                if (InputManager.PressingAcceptAny() || InputManager.PressingStartAny())
                {
                    // unlocking code play through
                    if (!m_drawUnlocks && (UnlockManager.Unlocks.Count > 0 || UnlockManager.LockedCharacter != UnlockType.UNLOCK_Invalid))
                    {
                        StartCoroutine("LoopUnlocks");
                    }
                    else if (m_drawUnlocks && m_unlockIndex + 1 < UnlockManager.Unlocks.Count)
                    {
                        m_unlockTimer = TIME_ON_UNLOCK;
                    }
                    else 
                    {
                        // Reached when there is nothing to show, or on the last panel; the level
                        // change follows the highlighted button.
                        m_canChangeLevel = false;
                        if (m_currentSelection == Selection.SELECTION_Quit)
                        {
                            m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_PostGameOver);
                        }
                        else
                        {
                            m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_Restart);
                        }
                    }

                }
            }
        }
    }
    void OnGUI()
    {
        // Depth 10 places this GUI behind controls drawn with a lower depth value.
        GUI.depth = 10;
        // While the credits play, only the movie is drawn, and the early return also skips the
        // tooltip hover check at the end.
        if (m_creditsMovie != null && m_creditsMovie.isPlaying)
        {
            DrawCredits();
            return;
        }
        else if(m_drawScene)
        {
            m_imageStyle.normal.background = m_gameManager.GUI.m_backgroundJournalIcon;
            // Journal icon frame, widened by 0.02 screen heights on each side of the death-shot
            // area drawn later.
            GUI.Label(new Rect((0.295f * Screen.width) - 0.02f * Screen.height, 
                               0.025f * Screen.height, 
                               0.41f * Screen.width + 0.04f * Screen.height,
                               0.45f * Screen.height), 
                      string.Empty, m_imageStyle);

            m_imageStyle.normal.background = m_gameManager.GUI.m_backgroundJournalDescription;
            GUI.Label(new Rect(0.1f * Screen.width, 
                               0.5f * Screen.height, 
                               0.8f * Screen.width, 
                               0.49f * Screen.height), 
                      string.Empty, m_imageStyle);

            // bottom buttons
            m_textStyle.normal.textColor = Color.white;
            // Bottom buttons use size-30 text; GetDynamicTextSize is given the base size and its
            // result is used as the font size.
            m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(30);
            m_textStyle.alignment = TextAnchor.MiddleCenter;
            if (m_gameManager.LostToDeath)
            {
                if (m_currentSelection == Selection.SELECTION_Quit)
                {
                    m_textStyle.normal.textColor = Color.green;
                }
                else
                {
                    m_textStyle.normal.textColor = Color.white;
                }
                // Each button's tooltip is "Quit" or "Restart"; the hover check at the end of
                // OnGUI reads it back to move the highlight under the mouse.
                if (GUI.Button(new Rect(0.2f * Screen.width,
                                   0.915f * Screen.height,
                                   0.3f * Screen.width,
                                   0.05f * Screen.height),
                          new GUIContent(Localize.String("Quit"), "Quit"), m_textStyle) && m_canChangeLevel)
                {
                    // Same three-step confirm logic as in Update (start unlocks, skip a panel,
                    // change level), except the button fixes the level change type.
                    if (!m_drawUnlocks && (UnlockManager.Unlocks.Count > 0 || UnlockManager.LockedCharacter != UnlockType.UNLOCK_Invalid))
                    {
                        StartCoroutine("LoopUnlocks");
                    }
                    else if (m_drawUnlocks && m_unlockIndex + 1 < UnlockManager.Unlocks.Count)
                    {
                        m_unlockTimer = TIME_ON_UNLOCK;
                    }
                    else
                    {
                        m_canChangeLevel = false;
                        m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_PostGameOver);
                    }
                }
                if (m_currentSelection == Selection.SELECTION_Restart)
                {
                    m_textStyle.normal.textColor = Color.green;
                }
                else
                {
                    m_textStyle.normal.textColor = Color.white;
                }
                if (GUI.Button(new Rect(0.5f * Screen.width,
                                   0.915f * Screen.height,
                                   0.3f * Screen.width,
                                   0.05f * Screen.height),
                          new GUIContent(Localize.String("Restart"), "Restart"), m_textStyle) && m_canChangeLevel)
                {
                    if (!m_drawUnlocks && (UnlockManager.Unlocks.Count > 0 || UnlockManager.LockedCharacter != UnlockType.UNLOCK_Invalid))
                    {
                        StartCoroutine("LoopUnlocks");
                    }
                    else if (m_drawUnlocks && m_unlockIndex + 1 < UnlockManager.Unlocks.Count)
                    {
                        m_unlockTimer = TIME_ON_UNLOCK;
                    }
                    else
                    {
                        m_canChangeLevel = false;
                        m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_Restart);
                    }
                }
            }
            else
            {
                m_textStyle.normal.textColor = Color.green;
                // After a non-death ending, a single narrow centred Quit button is drawn and
                // always shown highlighted.
                if (GUI.Button(new Rect(0.45f * Screen.width,
                                   0.915f * Screen.height,
                                   0.1f * Screen.width,
                                   0.05f * Screen.height),
                          new GUIContent(Localize.String("Quit"), "Quit"), m_textStyle) && m_canChangeLevel)
                {
                    if (!m_drawUnlocks && (UnlockManager.Unlocks.Count > 0 || UnlockManager.LockedCharacter != UnlockType.UNLOCK_Invalid))
                    {
                        StartCoroutine("LoopUnlocks");
                    }
                    else if (m_drawUnlocks && m_unlockIndex + 1 < UnlockManager.Unlocks.Count)
                    {
                        m_unlockTimer = TIME_ON_UNLOCK;
                    }
                    else
                    {
                        m_canChangeLevel = false;
                        m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_PostGameOver);
                    }
                }
            }
            m_textStyle.normal.textColor = Color.white;
            if (!m_drawUnlocks)
            {
                // Side length of the square arrow buttons, sized from screen height so they stay
                // square.
                float arrowAmount = 0.09f * Screen.height;
                // The right arrow appears only when exactly two players are present; clicking it,
                // unlike the keyboard path, plays no tick.
                if (m_currentStatPlayer == 0 && m_gameManager.NumPlayers == 2)
                {
                    m_imageStyle.normal.background = m_gameManager.GUI.m_rightArrow;
                    if (GUI.Button(new Rect(0.91f * Screen.width,
                                           0.7f * Screen.height,
                                           arrowAmount, arrowAmount), string.Empty, m_imageStyle))
                    {
                        m_currentStatPlayer = 1;
                    }
                }
                else if (m_currentStatPlayer == 1)
                {
                    m_imageStyle.normal.background = m_gameManager.GUI.m_leftArrow;
                    if (GUI.Button(new Rect(0.09f * Screen.width - arrowAmount,
                                      0.7f * Screen.height,
                                      arrowAmount, arrowAmount), string.Empty, m_imageStyle))
                    {
                        m_currentStatPlayer = 0;
                    }
                }
                //Sprite
                Rect spriteRect = new Rect(0.295f * Screen.width, 
                                           0.045f * Screen.height, 
                                           0.41f * Screen.width, 
                                           0.41f * Screen.height);
                GUI.BeginGroup(spriteRect);
                m_imageStyle.normal.background = m_deathShot;
                // Draws the image at 1.25 times the group size, offset by -0.125 on each side, so
                // it zooms in centred. Example: a 400 px wide group gives a 500 px label at x =
                // -50, so 50 px are clipped on each side.
                GUI.Label(new Rect(-0.125f * spriteRect.width, -0.125f * spriteRect.height,
                          1.25f * spriteRect.width, 1.25f * spriteRect.height), 
                          string.Empty, m_imageStyle);
                GUI.EndGroup();

                m_imageStyle.normal.background = m_parchmentTexture;
                GUI.Label(new Rect(0.35f * Screen.width, 0.005f * Screen.height, 0.3f * Screen.width, 0.06f * Screen.height), string.Empty, m_imageStyle);
                m_textStyle.normal.textColor = Color.black;
                m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(40);
                m_textStyle.alignment = TextAnchor.MiddleCenter;
                // Parchment banner at the top showing the season name from the current level.
                GUI.Label(new Rect(0.35f * Screen.width, 0.005f * Screen.height, 0.3f * Screen.width, 0.06f * Screen.height), m_gameManager.Level.GetSeasonName(), m_textStyle);

                m_imageStyle.normal.background = m_parchmentTexture;
                GUI.Label(new Rect(0.35f * Screen.width, 0.475f * Screen.height, 0.3f * Screen.width, 0.06f * Screen.height), string.Empty, m_imageStyle);
                // Second banner, under the death shot, headed by GameStats.GetStatsFor for the
                // selected player.
                GUI.Label(new Rect(0.35f * Screen.width, 0.475f * Screen.height, 0.3f * Screen.width, 0.06f * Screen.height), GameStats.GetStatsFor(m_currentStatPlayer), m_textStyle);

                // Stats
                m_textStyle.normal.textColor = Color.white;
                m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(30);
                m_textStyle.alignment = TextAnchor.MiddleLeft;
                // Width of a label sample at the current font size sets the x offset of the value
                // column, so values line up past the longest label. spaceOffset2 does the same for
                // the right column. This is measured after fontSize is set to 30, because the
                // width depends on it.
                float spaceOffset1 = m_textStyle.CalcSize(new GUIContent("0" + "HIGHEST DAMAGE:")).x;
                float spaceOffset2 = m_textStyle.CalcSize(new GUIContent("0" + "SUCCESSFUL PARRIES")).x;
                GUI.Label(new Rect(0.14f * Screen.width, 0.56f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Time:"), m_textStyle);
                // Total time, rooms visited, events visited and influence values take no player
                // index, so they stay the same when the stat player is switched.
                GUI.Label(new Rect(0.14f * Screen.width + spaceOffset1, 0.56f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetTotalTime(), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width, 0.61f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Highest Damage:"), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width + spaceOffset1, 0.61f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetHighestDamage(m_currentStatPlayer), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width, 0.66f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Total Damage:"), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width + spaceOffset1, 0.66f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetDamageDealt(m_currentStatPlayer), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width, 0.71f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Enemies Killed:"), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width + spaceOffset1, 0.71f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetKills(m_currentStatPlayer), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width, 0.76f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Enemies Impaled:"), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width + spaceOffset1, 0.76f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetEnemySpiked(m_currentStatPlayer), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width, 0.81f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Damage Taken:"), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width + spaceOffset1, 0.81f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetDamageTaken(m_currentStatPlayer) + Localize.String(" Hearts"), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width, 0.86f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height),Localize.String("Nemesis:"), m_textStyle);
                GUI.Label(new Rect(0.14f * Screen.width + spaceOffset1, 0.86f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetNemesis(m_currentStatPlayer), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width, 0.56f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Successful Parries:"), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width + spaceOffset2, 0.56f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetParrySuccess(m_currentStatPlayer), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width, 0.61f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Rooms Visited:"), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width + spaceOffset2, 0.61f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetRoomsVisited(), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width, 0.66f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Events Visited:"), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width + spaceOffset2, 0.66f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetEventRoomsVisited(), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width, 0.71f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Influence Gained:"), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width + spaceOffset2, 0.71f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetInfluenceGained(), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width, 0.76f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Influence Spent:"), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width + spaceOffset2, 0.76f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetInfluenceSpent(), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width, 0.81f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Breaths Used:"), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width + spaceOffset2, 0.81f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetBreathsUsed(m_currentStatPlayer), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width, 0.86f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), Localize.String("Pots Destroyed:"), m_textStyle);
                GUI.Label(new Rect(0.52f * Screen.width + spaceOffset2, 0.86f * Screen.height, 0.7f * Screen.width, 0.05f * Screen.height), GameStats.GetPotsDestroyed(m_currentStatPlayer), m_textStyle);
            }
            else
            {
                // Lock panel is shown first when a character is locked; after that only unlocks
                // appear. The unlock branch indexes Unlocks directly. That is valid because
                // m_drawLocks is cleared only when the index moves to 0 or higher inside a loop
                // that runs only while an unlock remains, and without a locked character the loop
                // starts only if Unlocks is non-empty.
                if (m_drawLocks)
                {
                    // Square icon side of 0.38 screen heights, centred horizontally by (width -
                    // amount) / 2.
                    float amount = 0.38f * Screen.height;
                    m_imageStyle.normal.background = m_drawLocks ? 
                                                     UnlockTypeExtensions.GetLockTexture(UnlockManager.LockedCharacter) : 
                                                     UnlockTypeExtensions.GetUnlockTexture(UnlockManager.Unlocks[m_unlockIndex]);
                    GUI.Label(new Rect((Screen.width - amount) / 2, 0.06f * Screen.height, amount, amount),
                              string.Empty,
                              m_imageStyle);
                    // Word wrap is set on the shared text style and is not reset in OnGUI, so
                    // later draws with this style also wrap.
                    m_textStyle.wordWrap = true;
                    m_textStyle.alignment = TextAnchor.MiddleCenter;
                    m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(50);
                    GUI.Label(new Rect(0.13f * Screen.width, 0.56f * Screen.height, 0.74f * Screen.width, 0.1f * Screen.height),
                             Localize.String("Character Locked"), m_textStyle);
                    GUI.Label(new Rect(0.13f * Screen.width, 0.66f * Screen.height, 0.74f * Screen.width, 0.1f * Screen.height),
                             UnlockTypeExtensions.GetUnlockString(UnlockManager.LockedCharacter), m_textStyle);
                    m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(30);
                    GUI.Label(new Rect(0.13f * Screen.width, 0.76f * Screen.height, 0.74f * Screen.width, 0.12f * Screen.height),
                                        Localize.String("A New God Has Ascended"), m_textStyle);
                }
                else
                {
                    float amount = 0.38f * Screen.height;
                    m_imageStyle.normal.background = m_drawLocks ?
                                                     UnlockTypeExtensions.GetLockTexture(UnlockManager.LockedCharacter) :
                                                     UnlockTypeExtensions.GetUnlockTexture(UnlockManager.Unlocks[m_unlockIndex]);
                    GUI.Label(new Rect((Screen.width - amount) / 2, 0.06f * Screen.height, amount, amount),
                              string.Empty,
                              m_imageStyle);
                    m_textStyle.wordWrap = true;
                    m_textStyle.alignment = TextAnchor.MiddleCenter;
                    m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(50);
                    GUI.Label(new Rect(0.13f * Screen.width, 0.56f * Screen.height, 0.74f * Screen.width, 0.1f * Screen.height),
                              UnlockTypeExtensions.GetUnlockTypeString(UnlockManager.Unlocks[m_unlockIndex]), m_textStyle);
                    GUI.Label(new Rect(0.13f * Screen.width, 0.66f * Screen.height, 0.74f * Screen.width, 0.1f * Screen.height),
                        UnlockTypeExtensions.GetUnlockString(UnlockManager.Unlocks[m_unlockIndex]), m_textStyle);
                    m_textStyle.fontSize = m_gameManager.GUI.GetDynamicTextSize(30);
                    GUI.Label(new Rect(0.13f * Screen.width, 0.76f * Screen.height, 0.74f * Screen.width, 0.12f * Screen.height),
                                        UnlockTypeExtensions.GetUnlockDescriptionString(UnlockManager.Unlocks[m_unlockIndex]), m_textStyle);
                }
            }
        }
        // GUI.tooltip holds the tooltip of the control under the mouse, so hovering a bottom
        // button selects it. The tick plays only when the selection actually changes.
        if (GUI.tooltip.Length > 0)
        {
            if (GUI.tooltip.Equals("Quit") && m_currentSelection != Selection.SELECTION_Quit)
            {
                PlaySoundTick();
                m_currentSelection = Selection.SELECTION_Quit;
            }
            else if (GUI.tooltip.Equals("Restart") && m_currentSelection != Selection.SELECTION_Restart)
            {
                PlaySoundTick();
                m_currentSelection = Selection.SELECTION_Restart;
            }
        }
    }

    void DrawCredits()
    {
        // Draws the movie stretched over the whole screen, ignoring its aspect ratio.
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), m_creditsMovie as Texture, ScaleMode.StretchToFill);
    }

    IEnumerator EnterScene()
    {
        // A death plays the death theme; any other ending starts the credits, which handle their
        // own music and fades.
        if(m_gameManager.LostToDeath)
        {
            SoundManager.PlayBGMAudio(SoundType.SOUND_Death, false);
        }
        else
        {
            StartCoroutine("PlayCredits");
        }
        // Starts fully faded, then waits one frame. If the credits are not playing by then, it
        // fades in over 2 s here; otherwise PlayCredits fades in its own way.
        GetComponent<Fade>().AlphaLevel = 1f;
        yield return null;
        if(m_creditsMovie == null || !m_creditsMovie.isPlaying)
        {
            GetComponent<Fade>().FadeIn(2f);
        }
        // Unlocks and stats are settled and saved before the screen can be shown, so the later
        // unlock checks read the updated UnlockManager lists.
        UnlockManager.UnlockList();
        GameStats.SaveGameStats();
        // Loads the death shot through a file URL built from the persistent data path; yielding
        // the WWW object waits for the load to finish.
        WWW _file = new WWW("file:///" + Application.persistentDataPath + "/Deathshot.png");
        yield return _file;
        // Also keeps the journal hidden until the credits movie has stopped. Without the credits,
        // this waits only for the file.
        while (m_creditsMovie != null && m_creditsMovie.isPlaying || !_file.isDone)
        {
            yield return null;
        }
        m_deathShot = _file.texture;
        m_imageStyle.normal.background = m_deathShot;

        // Enables input in Update and the journal in OnGUI only once the texture is in place.
        m_drawScene = true;
    }
    /// <summary>
    /// Plays the credits with fades and lets the player end them early. When no movie is assigned
    /// it does nothing, so EnterScene's own fade-in applies.
    /// </summary>
    IEnumerator PlayCredits()
    {
        if (m_creditsMovie != null)
        {
            SoundManager.PlayBGMAudio(SoundType.SOUND_Credits, false);
            // Stop before Play so the movie starts from its beginning.
            m_creditsMovie.Stop();
            m_creditsMovie.Play();
            Camera.main.GetComponent<Fade>().FadeIn(TIME_TILL_RESET_INPUT_ACCEPT);
            float _timer = 0f;
            // Runs until 0.5 s before the movie ends, leaving time for the 0.25 s fade-out and
            // wait. A Start or Accept press breaks out early.
            while (_timer < m_creditsMovie.duration - TIME_TILL_RESET_INPUT_ACCEPT * 2)
            {
                _timer += Time.deltaTime;
                if (InputManager.PressingStartAny() || InputManager.PressingAcceptAny())
                {
                    break;
                }
                yield return null;
            }
            // Camera fade-out, then a wait of the same length, so the movie stops after the fade
            // has finished.
            Camera.main.GetComponent<Fade>().FadeOut(TIME_TILL_RESET_INPUT_ACCEPT);
            yield return new WaitForSeconds(TIME_TILL_RESET_INPUT_ACCEPT);
            m_creditsMovie.Stop();
            SoundManager.PlayBGMAudio(SoundType.SOUND_Victory, false);
            // The victory theme plays and this object's Fade brings in the journal over 2 s.
            // EnterScene is still waiting for the movie to stop before it enables drawing.
            GetComponent<Fade>().FadeIn(2f, null, 0f, false);
        }
    }

    // UNLOCKING
    IEnumerator LoopUnlocks()
    {
        // Walks through the lock panel (if any) and then each unlock, TIME_ON_UNLOCK seconds
        // apiece, with a noise on each new panel.
        SoundManager.PlayBGMAudio(SoundType.SOUND_UnlockNoise, false);

        m_drawUnlocks = true;
        if (UnlockManager.LockedCharacter != UnlockType.UNLOCK_Invalid)
        {
            m_drawLocks = true;
            // Starting at -1 makes the first advance land on index 0, so the lock panel takes its
            // own full interval. Without a locked character the index stays at its Awake value of
            // 0.
            m_unlockIndex = -1;
        }
        // Count is read once; the loop ends when the index reaches the last unlock. Example: with
        // a lock and 3 unlocks, the index goes -1, 0, 1, 2 over 15 s, then stops. With a lock and
        // no unlocks, -1 < -1 is false and the lock panel simply stays.
        int count = UnlockManager.Unlocks.Count;
        m_unlockTimer = 0f;
        while(m_unlockIndex < count - 1)
        {
            m_unlockTimer += Time.deltaTime;
            // Update can set the timer straight to TIME_ON_UNLOCK, so a confirm advances a panel
            // on the next frame.
            if (m_unlockTimer >= TIME_ON_UNLOCK)
            {
                m_drawLocks = false;
                m_unlockTimer = 0f;
                m_unlockIndex++;

                // This check is always true inside the loop, since the index is at most count - 1
                // after the increment.
                if (m_unlockIndex < count)
                {
                    SoundManager.PlayBGMAudio(SoundType.SOUND_UnlockNoise, false);
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Menu tick played for each selection or stat-page change made with the keyboard or by mouse
    /// hover.
    /// </summary>
    private void PlaySoundTick()
    {
        SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuTick);
    }
}
