/// <summary>
/// How the minimap shows: the room the players are in, or the whole level.
/// </summary>
public static class MinimapManager
{
	public enum MinimapState
	{
		STATE_RoomMap,
		STATE_LevelMap,
	}
}
