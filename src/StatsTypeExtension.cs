/// <summary>
/// Gives a stat's Steam name: its enum name without STATS_.
/// </summary>
public static class StatsTypeExtension
{
	public static string SteamID(this StatsType a_type)
	{
		return a_type.ToString().Substring("STATS_".Length);
	}
}
