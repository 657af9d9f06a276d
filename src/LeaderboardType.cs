/// <summary>
/// The fastest-win boards, one a difficulty, in the order the title's board list steps through them.
/// </summary>
public enum LeaderboardType
{
	LEADERBOARD_FastestTimeBaby,
	LEADERBOARD_FastestTimeNormal,
	LEADERBOARD_FastestTimeRage,
}
