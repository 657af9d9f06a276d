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

	private GameManager m_gameManager;
	private LevelManager m_levelManager;
	private bool m_showLoadingIcon;
	private bool m_activePlayerHUD;
	private bool m_activeMessageHUD;
	private bool m_activeBossBar;
	private int m_levelNum;

	public void Initialize(GameManager a_gameManager, LevelManager a_levelManager)
	{
		m_gameManager = a_gameManager;
		m_levelManager = a_levelManager;
		m_showLoadingIcon = false;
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

	public void ActivateJournal(Player a_player, bool a_fromPause, JournalPage a_page)
	{
	}

	public void ActivateSettingsHUD(Player a_player, bool a_fromPause)
	{
	}

	public void ActivateControlsHUD(InputType a_inputType, bool a_fromPause, Player a_player)
	{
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
