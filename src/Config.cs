/// <summary>
/// How this build is made: the shipped build is the Steam one, heroes are unlocked by playing, and
/// runs start at level 1.
/// </summary>
public static class Config
{
	public static bool s_steamBuild = true;
	public static bool s_unlockAllPlayers = false;
	public static int s_startingLevel = 1;
}
