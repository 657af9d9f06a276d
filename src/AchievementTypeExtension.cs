/// <summary>
/// Gives an achievement's Steam name: its enum name without ACHIEVEMENT_.
/// </summary>
public static class AchievementTypeExtension
{
	public static string SteamID(this AchievementType a_type)
	{
		return a_type.ToString().Substring("ACHIEVEMENT_".Length);
	}
}
