/// <summary>
/// How the minimap shows: the room the players are in, or the whole level; and whether the whole
/// level is shown on the maps.
/// </summary>
public static class MinimapManager
{
	public enum MinimapState
	{
		STATE_RoomMap,
		STATE_LevelMap,
	}

	private static bool s_revealEntireMap;

	public static bool RevealEntireMap
	{
		get
		{
			return s_revealEntireMap;
		}
		set
		{
			s_revealEntireMap = value;
		}
	}
}
