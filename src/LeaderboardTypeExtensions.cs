/// <summary>
/// Maps leaderboard types to Steam board names and UI labels. The three fastest-time types have
/// fixed Steam names and mode labels. Any other type's Steam name is its enum name without
/// LEADERBOARD_, and its label is empty.
/// </summary>
public static class LeaderboardTypeExtensions
{
	public static string SteamID(this LeaderboardType a_type)
	{
		switch(a_type)
		{
			case LeaderboardType.LEADERBOARD_FastestTimeBaby: return "Quickest Win - Baby";
			case LeaderboardType.LEADERBOARD_FastestTimeNormal: return "Quickest Win - Normal";
			case LeaderboardType.LEADERBOARD_FastestTimeRage: return "Quickest Win - Rage";
		}

		return a_type.ToString().Substring("LEADERBOARD_".Length);
	}

	public static string Text(this LeaderboardType a_type)
	{
		switch(a_type)
		{
			case LeaderboardType.LEADERBOARD_FastestTimeBaby: return "Baby Mode";
			case LeaderboardType.LEADERBOARD_FastestTimeNormal: return "Normal Mode";
			case LeaderboardType.LEADERBOARD_FastestTimeRage: return "Rage Mode";
		}
		
		return string.Empty;
	}
}
