using UnityEngine;

/// <summary>
/// The game's screens over the play: the HUDs, the journal, settings, controls, pause, stats and
/// message screens, and the loading icon. It holds the shared GUI textures the menus draw with.
/// </summary>
public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// The entries of the pause menu.
	/// </summary>
	public enum PausedControlDirection
	{
		CONTROL_Resume,
		CONTROL_Journal,
		CONTROL_Settings,
		CONTROL_Controls,
		CONTROL_Quit,
	}

	/// <summary>
	/// The screen open over the game, which takes the input while it is.
	/// </summary>
	private enum HUDType
	{
		HUD_None,
		HUD_Journal,
		HUD_Settings,
		HUD_Controls,
		HUD_Paused,
		HUD_Stats,
		HUD_Detector,
		HUD_AspectConflict,
	}

	private enum SettingsSelection
	{
		SETTING_EightWayAiming,
		SETTING_Minimap,
	}

	/// <summary>
	/// Held directions repeat after this long.
	/// </summary>
	private const float TIME_TILL_RESET_INPUT_ACCEPT = 0.25f;

	/// <summary>
	/// Font sizes in the code are for a screen 1080 pixels high.
	/// </summary>
	private const float DESIGN_SCREEN_HEIGHT = 1080.0f;

	/// <summary>
	/// How long a message stays up.
	/// </summary>
	private const float MESSAGE_TIME = 4.0f;

	public Texture2D m_backgroundCharacterSelect;
	public Texture2D m_backgroundTitle;
	public Texture2D m_backgroundSmall;
	public Texture2D m_backgroundMedium;
	public Texture2D m_backgroundDescription;
	public Texture2D m_backgroundJournal;
	public Texture2D m_backgroundJournalNumbers;
	public Texture2D m_backgroundJournalDescription;
	public Texture2D m_backgroundJournalIcon;
	public Texture2D m_leftArrow;
	public Texture2D m_rightArrow;
	public Texture2D m_lockedIcon;
	public Texture2D m_currentGodIcon;
	public Texture2D m_backgroundLarge;
	public Texture2D m_loadingIcon;
	public Texture2D m_minimapRoom;
	public Texture2D m_minimapCurrentRoom;
	public Texture2D m_minimapPlayer;
	public Texture2D m_minimapEnemy;
	public Texture2D m_minimapAlly;
	public GUIStyle m_textStyle;

	private GameManager m_gameManager;
	private LevelManager m_levelManager;
	private bool m_showLoadingIcon;
	private bool m_activePlayerHUD;
	private bool m_activeBossBar;
	private string m_bossName;
	private Enemy m_boss;
	private bool m_activeMessageHUD;
	private int m_levelNum;

	private HUDType m_activeHUD;
	private GameManager.GameState m_stateBeforeHUD;
	private float m_inputOpenedAt;
	private HUDType m_returnToHUD;
	private PausedControlDirection m_pausedSelection;
	private float m_pausedAt;
	private Player m_hudPlayer;
	private StatsHUD m_statsHUD;
	private int m_detectorJoysticks;
	private bool m_screenHUDHidden;
	private bool m_restoreState;
	private string m_message;
	private Texture2D m_messageIcon;
	private float m_messageTimer;
	private ControlsHUD m_controlsHUD;
	private JournalCategory m_journalCategory;
	private JournalPage m_journalPage;
	private SettingsSelection m_settingsSelection;
	private Player m_conflictPlayer;
	private Pickup m_conflictPickup;
	private Aspect.AspectDefinitionType m_conflictSlot;
	private int m_conflictSelection;

	public void Initialize(GameManager a_gameManager, LevelManager a_levelManager)
	{
		m_gameManager = a_gameManager;
		m_levelManager = a_levelManager;
		m_showLoadingIcon = false;
		m_activeHUD = HUDType.HUD_None;
		m_controlsHUD = GetComponent<ControlsHUD>();
		m_controlsHUD.Initialize(this);
		m_statsHUD = GetComponent<StatsHUD>();
		m_statsHUD.Initialize(this);
	}

	void Update()
	{
		// The game takes input again a frame after a screen closed, so the press that closed it
		// does not also reach the heroes.
		if (m_restoreState)
		{
			m_restoreState = false;
			if (m_activeHUD == HUDType.HUD_None && m_gameManager.State == GameManager.GameState.STATE_ActiveHUD)
			{
				m_gameManager.State = m_stateBeforeHUD;
			}
		}
		if (m_message != null)
		{
			m_messageTimer -= Time.deltaTime;
			if (m_messageTimer <= 0.0f)
			{
				KillMessageText(true);
				KillDiscoveyText(true);
			}
		}
		// The map closes on the release of the press that opened it, however short.
		if (m_activeHUD == HUDType.HUD_Stats)
		{
			m_statsHUD.UpdateHUD();
			return;
		}
		// The open screen waits out the press that opened it before it takes input; a paused game
		// counts the time all the same.
		if (m_activeHUD == HUDType.HUD_None || Time.realtimeSinceStartup - m_inputOpenedAt < TIME_TILL_RESET_INPUT_ACCEPT)
		{
			return;
		}
		switch (m_activeHUD)
		{
			case HUDType.HUD_Paused:
				UpdatePaused();
				break;
			case HUDType.HUD_Detector:
				UpdateDetector();
				break;
			case HUDType.HUD_Journal:
				UpdateJournal();
				break;
			case HUDType.HUD_Settings:
				UpdateSettings();
				break;
			case HUDType.HUD_Controls:
				m_controlsHUD.UpdateHUD();
				break;
			case HUDType.HUD_AspectConflict:
				UpdateAspectConflict();
				break;
		}
	}

	void OnGUI()
	{
		if (m_showLoadingIcon)
		{
			DrawLoading();
		}
		if (m_screenHUDHidden)
		{
			return;
		}
		if (m_activePlayerHUD)
		{
			DrawPlayerHUD();
		}
		if (m_activeMessageHUD && m_message != null)
		{
			DrawMessage();
		}
		switch (m_activeHUD)
		{
			case HUDType.HUD_Paused:
				DrawPaused();
				break;
			case HUDType.HUD_Stats:
				m_statsHUD.DrawHUD();
				break;
			case HUDType.HUD_Detector:
				DrawPanel(Localize.String("Controller Disconnected"), new string[] { Localize.String("Please reconnect your controller.") }, -1);
				break;
			case HUDType.HUD_Journal:
				DrawJournal();
				break;
			case HUDType.HUD_Settings:
				DrawSettings();
				break;
			case HUDType.HUD_Controls:
				m_controlsHUD.DrawHUD();
				break;
			case HUDType.HUD_AspectConflict:
				DrawAspectConflict();
				break;
		}
	}

	/// <summary>
	/// Opens a screen over the game, which stops the menus and players taking input.
	/// </summary>
	private void OpenHUD(HUDType a_type)
	{
		// A screen opened from the pause menu goes back to it when it closes.
		if (m_activeHUD == HUDType.HUD_None && !m_restoreState)
		{
			m_stateBeforeHUD = m_gameManager.State;
		}
		m_returnToHUD = m_activeHUD == HUDType.HUD_Paused ? HUDType.HUD_Paused : HUDType.HUD_None;
		m_gameManager.State = GameManager.GameState.STATE_ActiveHUD;
		m_activeHUD = a_type;
		m_inputOpenedAt = Time.realtimeSinceStartup;
	}

	private void CloseHUD()
	{
		m_activeHUD = m_returnToHUD;
		m_returnToHUD = HUDType.HUD_None;
		m_inputOpenedAt = Time.realtimeSinceStartup;
		m_restoreState = m_activeHUD == HUDType.HUD_None;
	}

	/// <summary>
	/// Title bar and background, then the text lines of a screen, one under the other; a_selected
	/// is drawn green.
	/// </summary>
	private void DrawPanel(string a_title, string[] a_lines, int a_selected)
	{
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		m_textStyle.normal.background = m_backgroundLarge;
		Rect panel = new Rect(0.1f * Screen.width, 0.1f * Screen.height, 0.8f * Screen.width, 0.8f * Screen.height);
		GUI.Label(panel, string.Empty, m_textStyle);
		m_textStyle.normal.background = null;
		GUI.BeginGroup(panel);
		m_textStyle.fontSize = GetDynamicTextSize(44);
		m_textStyle.normal.textColor = Color.white;
		GUI.Label(new Rect(0.0f, 0.0f, panel.width, 0.12f * panel.height), a_title, m_textStyle);
		m_textStyle.fontSize = GetDynamicTextSize(34);
		for (int i = 0; i < a_lines.Length; ++i)
		{
			m_textStyle.normal.textColor = i == a_selected ? Color.green : Color.white;
			GUI.Label(new Rect(0.0f, (0.2f + 0.1f * i) * panel.height, panel.width, 0.08f * panel.height), a_lines[i], m_textStyle);
		}
		GUI.EndGroup();
	}

	//========================= Journal ========================

	private void UpdateJournal()
	{
		// A category's pages run from its first page up to the End marker after them.
		JournalPage first = m_journalCategory.GetFirstPageInCategory();
		int count = 0;
		while (!(first + count).ToString().EndsWith("End"))
		{
			count++;
		}
		if (InputManager.PressingCancelAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuCancel);
			CloseHUD();
		}
		else if (InputManager.PressingRightDash(InputType.INPUT_Any) || InputManager.PressingLeftDash(InputType.INPUT_Any))
		{
			m_journalCategory = InputManager.PressingRightDash(InputType.INPUT_Any) ? m_journalCategory.NextCategory() : m_journalCategory.PreviousCategory();
			ShowJournalPage(m_journalCategory.GetFirstPageInCategory());
		}
		else if (InputManager.PressingRightAny())
		{
			ShowJournalPage(first + ((m_journalPage - first + 1) % count));
		}
		else if (InputManager.PressingLeftAny())
		{
			ShowJournalPage(first + ((m_journalPage - first + count - 1) % count));
		}
	}

	/// <summary>
	/// Turns to a_page; a discovered page counts as seen once it has been shown.
	/// </summary>
	private void ShowJournalPage(JournalPage a_page)
	{
		SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuTick);
		m_journalPage = a_page;
		m_inputOpenedAt = Time.realtimeSinceStartup;
		if (a_page.Discovered())
		{
			a_page.SetViewed();
		}
	}

	private void DrawJournal()
	{
		string tabs = string.Empty;
		JournalCategory category = JournalCategory.CATEGORY_Aspect;
		do
		{
			string tab = category.GetCategoryName() + " " + category.GetTotalDiscovered() + (category.GetCategoryHasNewDiscovery() ? "*" : string.Empty);
			tabs += (category == m_journalCategory ? "[" + tab + "]" : tab) + "   ";
			category = category.NextCategory();
		}
		while (category != JournalCategory.CATEGORY_Aspect);

		int number = m_journalPage - m_journalCategory.GetFirstPageInCategory() + 1;
		string entry = m_journalPage.Discovered() ? m_journalPage.GetName() : Localize.String("Undiscovered");
		DrawPanel(Localize.String("Journal"), new string[] { tabs.TrimEnd(), "< " + entry + " >", number.ToString() }, 1);
	}

	//========================= Aspect conflict ========================

	/// <summary>
	/// a_player's slots of kind a_slot are full: he picks the aspect a_pickup's replaces, or keeps
	/// them all.
	/// </summary>
	public void ActivateAspectConflictHUD(Player a_player, Pickup a_pickup, Aspect.AspectDefinitionType a_slot)
	{
		SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuOpen);
		OpenHUD(HUDType.HUD_AspectConflict);
		m_conflictPlayer = a_player;
		m_conflictPickup = a_pickup;
		m_conflictSlot = a_slot;
		m_conflictSelection = 0;
	}

	private void UpdateAspectConflict()
	{
		int slots = m_conflictPlayer.Aspects(m_conflictSlot).Length;
		if (InputManager.PressingCancelAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuCancel);
			CloseHUD();
		}
		else if (InputManager.PressingUpAny() || InputManager.PressingDownAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuTick);
			m_conflictSelection = (m_conflictSelection + (InputManager.PressingUpAny() ? slots - 1 : 1)) % slots;
			m_inputOpenedAt = Time.realtimeSinceStartup;
		}
		else if (InputManager.PressingAcceptAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
			CloseHUD();
			m_conflictPickup.Take(m_conflictPlayer, m_conflictSelection);
		}
	}

	private void DrawAspectConflict()
	{
		Aspect[] slots = m_conflictPlayer.Aspects(m_conflictSlot);
		string[] lines = new string[slots.Length];
		for (int i = 0; i < slots.Length; ++i)
		{
			lines[i] = Localize.String("Replace") + " " + slots[i].GetAspectNameInfo();
		}
		DrawPanel(Localize.String("No free slot: replace one?"), lines, m_conflictSelection);
	}

	//========================= Settings ========================

	private void UpdateSettings()
	{
		if (InputManager.PressingCancelAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuCancel);
			CloseHUD();
		}
		else if (InputManager.PressingUpAny() || InputManager.PressingDownAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuTick);
			m_settingsSelection = m_settingsSelection == SettingsSelection.SETTING_EightWayAiming ? SettingsSelection.SETTING_Minimap : SettingsSelection.SETTING_EightWayAiming;
			m_inputOpenedAt = Time.realtimeSinceStartup;
		}
		else if (InputManager.PressingAcceptAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
			if (m_settingsSelection == SettingsSelection.SETTING_EightWayAiming)
			{
				SettingsManager.SetEightWayAiming(!SettingsManager.GetEightWayAiming());
			}
			else
			{
				ToggleMinimap();
			}
		}
	}

	private void DrawSettings()
	{
		string aiming = Localize.String("Eight-Way Aiming: ") + (SettingsManager.GetEightWayAiming() ? Localize.String("On") : Localize.String("Off"));
		string minimap = Localize.String("Minimap: ") + (SettingsManager.MinimapState == MinimapManager.MinimapState.STATE_RoomMap ? Localize.String("Room Map") : Localize.String("Level Map"));
		DrawPanel(Localize.String("Settings"), new string[] { aiming, minimap }, (int)m_settingsSelection);
	}

	/// <summary>
	/// A font size for this screen, from one for a screen 1080 pixels high.
	/// </summary>
	public int GetDynamicTextSize(int a_size)
	{
		return Mathf.RoundToInt(a_size * Screen.height / DESIGN_SCREEN_HEIGHT);
	}

	//========================= Pause ========================

	private void UpdatePaused()
	{
		if (InputManager.PressingCancelAny() || InputManager.PressingStartAny())
		{
			Resume();
		}
		else if (InputManager.PressingUpAny() || InputManager.PressingDownAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuTick);
			int count = (int)PausedControlDirection.CONTROL_Quit + 1;
			m_pausedSelection = (PausedControlDirection)(((int)m_pausedSelection + (InputManager.PressingUpAny() ? count - 1 : 1)) % count);
			m_inputOpenedAt = Time.realtimeSinceStartup;
		}
		else if (InputManager.PressingAcceptAny())
		{
			SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuConfirm);
			switch (m_pausedSelection)
			{
				case PausedControlDirection.CONTROL_Resume:
					Resume();
					break;
				case PausedControlDirection.CONTROL_Journal:
					ActivateJournal(m_hudPlayer, true, JournalPage.PAGE_Invalid);
					break;
				case PausedControlDirection.CONTROL_Settings:
					ActivateSettingsHUD(m_hudPlayer, true);
					break;
				case PausedControlDirection.CONTROL_Controls:
					ActivateControlsHUD(m_hudPlayer.ControllerType, true, m_hudPlayer);
					break;
				case PausedControlDirection.CONTROL_Quit:
					CloseHUD();
					m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_QuitToTitle);
					break;
			}
		}
	}

	/// <summary>
	/// Closes the pause menu and starts the game again; the run's clock leaves out the pause.
	/// </summary>
	private void Resume()
	{
		CloseHUD();
		m_gameManager.PauseGame(false);
		GameStats.SetPausedTime(Time.realtimeSinceStartup - m_pausedAt);
	}

	private void DrawPaused()
	{
		string[] entries = { Localize.String("Resume"), Localize.String("Discoveries"), Localize.String("Settings"), Localize.String("Controls"), Localize.String("Quit To Title") };
		DrawPanel(Localize.String("Paused"), entries, (int)m_pausedSelection);
	}

	//========================= Detector ========================

	/// <summary>
	/// Closes once a pad more than when it opened is connected, and watches the pads again.
	/// </summary>
	private void UpdateDetector()
	{
		if (Input.GetJoystickNames().Length > m_detectorJoysticks)
		{
			CloseHUD();
			m_gameManager.PauseGame(false);
			m_gameManager.ResetCheckForJoystickDisconnect();
		}
	}

	//========================= In-game HUD ========================

	/// <summary>
	/// Each hero's name, health, mana and what he holds; then the influence, keys and level.
	/// </summary>
	/// <summary>
	/// Shows a_boss's name and health at the bottom while it lives; a_portrait is the boss's
	/// picture where it has one.
	/// </summary>
	public void ActivateBossHUD(string a_name, Enemy a_boss, Texture2D a_portrait = null)
	{
		m_bossName = a_name;
		m_boss = a_boss;
		m_activeBossBar = true;
		m_gameManager.State = GameManager.GameState.STATE_Active;
	}

	public void DeactivateBossHUD()
	{
		m_activeBossBar = false;
		m_boss = null;
	}

	private void DrawPlayerHUD()
	{
		m_textStyle.alignment = TextAnchor.MiddleLeft;
		m_textStyle.normal.textColor = Color.white;
		m_textStyle.fontSize = GetDynamicTextSize(30);
		if (m_activeBossBar && m_boss != null)
		{
			GUI.Label(new Rect(0.3f * Screen.width, 0.92f * Screen.height, 0.4f * Screen.width, 0.05f * Screen.height), m_bossName + "   " + m_boss.CurrentHealth + "/" + m_boss.MaxHealth, m_textStyle);
		}
		GameObject[] players = m_gameManager.ActivePlayers;
		for (int i = 0; players != null && i < players.Length; ++i)
		{
			if (players[i] == null)
			{
				continue;
			}
			Player player = players[i].GetComponent<Player>();
			float x = (0.02f + 0.3f * i) * Screen.width;
			GUI.Label(new Rect(x, 0.02f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), "P" + player.PlayerNum + " " + player.CharacterName, m_textStyle);
			GUI.Label(new Rect(x, 0.06f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), Localize.String("Health") + " " + Hearts(player.CurrentHealth) + "/" + Hearts(player.GetTotalMaxHealth()) +
				(player.CurrentArmorHealth > 0 ? " + " + Hearts(player.CurrentArmorHealth) + " " + Localize.String("Armor") : string.Empty) + "   " + Localize.String("Mana") + " " + player.CurrentMana + "/" + player.GetTotalMaxMana(), m_textStyle);
			string held = (player.EquippedSpell != null ? player.EquippedSpell.GetSpellName() + "   " : string.Empty) + (player.EquippedBreath != null ? player.EquippedBreath.GetName() : string.Empty);
			GUI.Label(new Rect(x, 0.1f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), held, m_textStyle);
		}
		GUI.Label(new Rect(0.02f * Screen.width, 0.14f * Screen.height, 0.5f * Screen.width, 0.04f * Screen.height), Localize.String("Influence") + " " + Player.CurrentInfluence + "   " + Localize.String("Keys") + " " + Player.CurrentKeys + "   " + Localize.String("Level") + " " + m_gameManager.LevelNum, m_textStyle);
		DrawMinimap();
	}

	private static string Hearts(int a_health)
	{
		return (a_health / 100.0f).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Top right: the room with the heroes in it, or the level's visited rooms with the current
	/// one marked.
	/// </summary>
	private void DrawMinimap()
	{
		Module current = m_levelManager.CurrentModule;
		if (current == null)
		{
			return;
		}
		Rect map = new Rect(0.8f * Screen.width, 0.02f * Screen.height, 0.18f * Screen.width, 0.18f * Screen.height);
		if (SettingsManager.MinimapState == MinimapManager.MinimapState.STATE_RoomMap)
		{
			GUI.DrawTexture(map, m_minimapCurrentRoom, ScaleMode.StretchToFill);
			Bounds edges = current.Instance.transform.FindChild("RoomEdges").collider.bounds;
			foreach (GameObject player in m_gameManager.ActivePlayers)
			{
				if (player != null)
				{
					DrawOnMinimap(map, edges, player.transform.position, m_minimapPlayer);
				}
			}
			foreach (Object icon in FindObjectsOfType(typeof(MinimapIcon)))
			{
				MinimapIcon mark = (MinimapIcon)icon;
				DrawOnMinimap(map, edges, mark.transform.position, mark.Type == MinimapIcon.IconType.ICON_Ally ? m_minimapAlly : m_minimapEnemy);
			}
			return;
		}
		float width = map.width / m_levelManager.LEVEL_WIDTH;
		float height = map.height / m_levelManager.LEVEL_HEIGHT;
		foreach (Module room in m_levelManager.Modules)
		{
			if (room.PreviouslyVisitedRoom || MinimapManager.RevealEntireMap && room.IsOnMap)
			{
				GUI.DrawTexture(new Rect(map.x + room.X * width, map.yMax - (room.Z + 1) * height, 0.9f * width, 0.9f * height), room == current ? m_minimapPlayer : m_minimapRoom, ScaleMode.StretchToFill);
			}
		}
	}

	/// <summary>
	/// A mark at a_position in the room whose edges are a_edges, on the room map a_map.
	/// </summary>
	private void DrawOnMinimap(Rect a_map, Bounds a_edges, Vector3 a_position, Texture2D a_mark)
	{
		float x = a_map.x + a_map.width * (a_position.x - a_edges.min.x) / a_edges.size.x;
		float y = a_map.y + a_map.height * (a_edges.max.y - a_position.y) / a_edges.size.y;
		GUI.DrawTexture(new Rect(x, y, 0.01f * Screen.width, 0.01f * Screen.width), a_mark, ScaleMode.StretchToFill);
	}

	/// <summary>
	/// The message box along the bottom, with the speaker's picture where it has one.
	/// </summary>
	private void DrawMessage()
	{
		Rect box = new Rect(0.2f * Screen.width, 0.8f * Screen.height, 0.6f * Screen.width, 0.12f * Screen.height);
		if (m_messageIcon != null)
		{
			GUI.DrawTexture(new Rect(box.x - 0.1f * Screen.width, box.y, 0.08f * Screen.width, box.height), m_messageIcon, ScaleMode.StretchToFill);
		}
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		m_textStyle.normal.textColor = Color.white;
		m_textStyle.fontSize = GetDynamicTextSize(36);
		GUI.Label(box, m_message, m_textStyle);
	}

	/// <summary>
	/// The loading icon in the corner and a tip along the bottom.
	/// </summary>
	private void DrawLoading()
	{
		GUI.DrawTexture(new Rect(0.9f * Screen.width, 0.85f * Screen.height, 0.06f * Screen.width, 0.06f * Screen.width), m_loadingIcon, ScaleMode.StretchToFill);
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		m_textStyle.normal.textColor = Color.white;
		m_textStyle.fontSize = GetDynamicTextSize(32);
		GUI.Label(new Rect(0.1f * Screen.width, 0.9f * Screen.height, 0.7f * Screen.width, 0.06f * Screen.height), LoadingTips.CurrentTip, m_textStyle);
	}

	/// <summary>
	/// Shows a_text in the message box for a while; a_override replaces a message still up, which
	/// otherwise stays.
	/// </summary>
	public void SendMessageText(string a_text, bool a_override)
	{
		if (m_message == null || a_override)
		{
			m_message = a_text;
			m_messageIcon = null;
			m_messageTimer = MESSAGE_TIME;
		}
	}

	/// <summary>
	/// A line spoken in a cutscene, with the speaker's picture; it is shown whole at once.
	/// </summary>
	public void SendMovieMessageText(string a_text, Texture2D a_icon)
	{
		SendMessageText(a_text, true);
		m_messageIcon = a_icon;
		MessageHUD.CutSceneMessageFinished = true;
	}

	public void KillMessageText(bool a_immediate)
	{
		m_message = null;
		m_messageIcon = null;
	}

	public void KillDiscoveyText(bool a_immediate)
	{
		MessageHUD.DiscoveryActive = false;
	}

	/// <summary>
	/// Opens the journal on a_page, or on the first blessing for PAGE_Invalid.
	/// </summary>
	public void ActivateJournal(Player a_player, bool a_fromPause, JournalPage a_page)
	{
		SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuOpen);
		OpenHUD(HUDType.HUD_Journal);
		m_journalCategory = JournalCategory.CATEGORY_Aspect;
		for (JournalCategory category = JournalCategory.CATEGORY_Aspect; category <= JournalCategory.CATEGORY_Spell; ++category)
		{
			if (a_page >= category.GetFirstPageInCategory())
			{
				m_journalCategory = category;
			}
		}
		m_journalPage = a_page == JournalPage.PAGE_Invalid ? JournalPage.PAGE_AspectOfAgni : a_page;
	}

	public void ActivateSettingsHUD(Player a_player, bool a_fromPause)
	{
		SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuOpen);
		OpenHUD(HUDType.HUD_Settings);
		m_settingsSelection = SettingsSelection.SETTING_EightWayAiming;
	}

	public void ActivateControlsHUD(InputType a_inputType, bool a_fromPause, Player a_player)
	{
		OpenHUD(HUDType.HUD_Controls);
		m_controlsHUD.ActivateHUD(a_inputType, a_fromPause, a_player);
	}

	public void DeactivateControlsHUD(bool a_fromPause, Player a_player)
	{
		CloseHUD();
	}

	/// <summary>
	/// Stops the game under the pause menu, with a_direction's entry chosen.
	/// </summary>
	public void ActivatePausedHUD(Player a_player, PausedControlDirection a_direction)
	{
		m_gameManager.PauseGame(true);
		m_pausedAt = Time.realtimeSinceStartup;
		m_hudPlayer = a_player;
		m_pausedSelection = a_direction;
		OpenHUD(HUDType.HUD_Paused);
	}

	public void ActivateStatsHUD(Player a_player)
	{
		OpenHUD(HUDType.HUD_Stats);
		m_statsHUD.ActivateHUD(a_player, m_levelManager);
	}

	public void DeactivateStatsHUD()
	{
		CloseHUD();
	}

	/// <summary>
	/// Switches the minimap between the room and the level.
	/// </summary>
	public void ToggleMinimap()
	{
		SettingsManager.MinimapState = SettingsManager.MinimapState == MinimapManager.MinimapState.STATE_RoomMap ? MinimapManager.MinimapState.STATE_LevelMap : MinimapManager.MinimapState.STATE_RoomMap;
	}

	/// <summary>
	/// A pad went away: the game stops under a screen asking for it back.
	/// </summary>
	public void ActivateDetectorHUD()
	{
		m_detectorJoysticks = Input.GetJoystickNames().Length;
		m_gameManager.PauseGame(true);
		OpenHUD(HUDType.HUD_Detector);
	}

	/// <summary>
	/// Shows the HUDs again after a clean screenshot.
	/// </summary>
	public void ActivateScreenHUD()
	{
		m_screenHUDHidden = false;
	}

	/// <summary>
	/// Hides every HUD for a clean screenshot.
	/// </summary>
	public void DeactivateScreenHUD()
	{
		m_screenHUDHidden = true;
	}

	public GameManager GameManager
	{
		get
		{
			return m_gameManager;
		}
	}

	public bool ShowLoadingIcon
	{
		get
		{
			return m_showLoadingIcon;
		}
		set
		{
			m_showLoadingIcon = value;
		}
	}

	public bool ActivePlayerHUD
	{
		get
		{
			return m_activePlayerHUD;
		}
		set
		{
			m_activePlayerHUD = value;
		}
	}

	public bool ActiveMessageHUD
	{
		get
		{
			return m_activeMessageHUD;
		}
		set
		{
			m_activeMessageHUD = value;
		}
	}

	public bool ActiveBossBar
	{
		get
		{
			return m_activeBossBar;
		}
		set
		{
			m_activeBossBar = value;
		}
	}

	/// <summary>
	/// The game manager's level count as a level scene loads, before it moves on to that level.
	/// </summary>
	public int LevelNum
	{
		get
		{
			return m_levelNum;
		}
		set
		{
			m_levelNum = value;
		}
	}
}
