/*
 * Unlocks a Steam achievement by its derived name and stores stats at once; it does nothing
 * outside Steam builds or without a Steam interface.
 */
using ManagedSteam;

public static class Achievements
{
	public static void SetAchievementUnlocked(AchievementType a_type)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null)
		{
			Steamworks.SteamInterface.Stats.SetAchievement(a_type.SteamID());
			Steamworks.SteamInterface.Stats.StoreStats();
		}
	}
}
