using UnityEngine;

/// <summary>
/// The game's screens over the play: the HUDs, the journal, settings, controls, pause, stats and
/// message screens, and the loading icon. It holds the shared GUI textures the menus draw with.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public enum PausedControlDirection
	{
		CONTROL_Resume,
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

	public Texture2D m_backgroundCharacterSelect;
	public Texture2D m_backgroundTitle;
	public Texture2D m_backgroundSmall;
	public Texture2D m_backgroundMedium;
	public Texture2D m_backgroundDescription;
	public Texture2D m_backgroundJournal;
	public Texture2D m_backgroundJournalNumbers;
	public Texture2D m_backgroundJournalDescription;
	public Texture2D m_leftArrow;
	public Texture2D m_rightArrow;
	public Texture2D m_lockedIcon;
	public Texture2D m_currentGodIcon;
	public Texture2D m_backgroundLarge;
	public GUIStyle m_textStyle;

	private GameManager m_gameManager;
	private LevelManager m_levelManager;
	private bool m_showLoadingIcon;
	private bool m_activePlayerHUD;
	private bool m_activeMessageHUD;
	private bool m_activeBossBar;
	private int m_levelNum;

	private HUDType m_activeHUD;
	private GameManager.GameState m_stateBeforeHUD;
	private float m_inputTimer;
	private ControlsHUD m_controlsHUD;
	private JournalCategory m_journalCategory;
	private JournalPage m_journalPage;
	private SettingsSelection m_settingsSelection;

	public void Initialize(GameManager a_gameManager, LevelManager a_levelManager)
	{
		m_gameManager = a_gameManager;
		m_levelManager = a_levelManager;
		m_showLoadingIcon = false;
		m_activeHUD = HUDType.HUD_None;
		m_controlsHUD = GetComponent<ControlsHUD>();
		m_controlsHUD.Initialize(this);
	}

	void Update()
	{
		// The open screen waits out the press that opened it before it takes input.
		if (m_activeHUD == HUDType.HUD_None || m_inputTimer < TIME_TILL_RESET_INPUT_ACCEPT)
		{
			m_inputTimer += Time.deltaTime;
			return;
		}
		switch (m_activeHUD)
		{
			case HUDType.HUD_Journal:
				UpdateJournal();
				break;
			case HUDType.HUD_Settings:
				UpdateSettings();
				break;
			case HUDType.HUD_Controls:
				m_controlsHUD.UpdateHUD();
				break;
		}
	}

	void OnGUI()
	{
		switch (m_activeHUD)
		{
			case HUDType.HUD_Journal:
				DrawJournal();
				break;
			case HUDType.HUD_Settings:
				DrawSettings();
				break;
			case HUDType.HUD_Controls:
				m_controlsHUD.DrawHUD();
				break;
		}
	}

	/// <summary>
	/// Opens a screen over the game, which stops the menus and players taking input.
	/// </summary>
	private void OpenHUD(HUDType a_type)
	{
		m_stateBeforeHUD = m_gameManager.State;
		m_gameManager.State = GameManager.GameState.STATE_ActiveHUD;
		m_activeHUD = a_type;
		m_inputTimer = 0.0f;
	}

	private void CloseHUD()
	{
		m_activeHUD = HUDType.HUD_None;
		m_gameManager.State = m_stateBeforeHUD;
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
		m_inputTimer = 0.0f;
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
			m_inputTimer = 0.0f;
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
				SettingsManager.MinimapState = SettingsManager.MinimapState == MinimapManager.MinimapState.STATE_RoomMap ? MinimapManager.MinimapState.STATE_LevelMap : MinimapManager.MinimapState.STATE_RoomMap;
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

	public void KillMessageText(bool a_immediate)
	{
	}

	public void KillDiscoveyText(bool a_immediate)
	{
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

	public void ActivatePausedHUD(Player a_player, PausedControlDirection a_direction)
	{
	}

	public void ActivateStatsHUD(Player a_player)
	{
	}

	public void ToggleMinimap()
	{
	}

	public void ActivateDetectorHUD()
	{
	}

	/// <summary>
	/// Shows the HUDs again after a clean screenshot.
	/// </summary>
	public void ActivateScreenHUD()
	{
	}

	/// <summary>
	/// Hides every HUD for a clean screenshot.
	/// </summary>
	public void DeactivateScreenHUD()
	{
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
	/// The level the loading screen names.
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
