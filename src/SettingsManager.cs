using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs: eight-way aiming and how the minimap shows.
/// </summary>
public static class SettingsManager
{
	private const string EIGHT_WAY_AIMING_KEY = "EightWayAiming";

	private static MinimapManager.MinimapState s_minimapState;
	private static bool s_playerOverwroteAutoToggle;

	public static void Initialize(GameManager a_gameManager)
	{
		s_minimapState = MinimapManager.MinimapState.STATE_RoomMap;
	}

	/// <summary>
	/// Whether aiming snaps to eight directions; off until the player turns it on.
	/// </summary>
	public static bool GetEightWayAiming()
	{
		return PlayerPrefs.GetInt(EIGHT_WAY_AIMING_KEY, 0) == 1;
	}

	public static void SetEightWayAiming(bool a_on)
	{
		PlayerPrefs.SetInt(EIGHT_WAY_AIMING_KEY, a_on ? 1 : 0);
	}

	public static MinimapManager.MinimapState MinimapState
	{
		get
		{
			return s_minimapState;
		}
		set
		{
			s_minimapState = value;
		}
	}

	/// <summary>
	/// Set once the player toggles the minimap by hand, so it is no longer switched for them.
	/// </summary>
	public static bool PlayerOverwroteAutoToggle
	{
		get
		{
			return s_playerOverwroteAutoToggle;
		}
		set
		{
			s_playerOverwroteAutoToggle = value;
		}
	}
}
