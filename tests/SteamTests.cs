using ManagedSteam;
using UnityEngine;
using Xunit;

public class SteamTests
{
	static void StartSteam()
	{
		Fresh.Start();
		new GameObject("Steamworks").AddComponent<Steamworks>();
		Engine.Step();
	}

	static int IntStat(string a_name)
	{
		int value;
		Assert.True(Steamworks.SteamInterface.Stats.GetStat(a_name, out value));
		return value;
	}

	static float FloatStat(string a_name)
	{
		float value;
		Assert.True(Steamworks.SteamInterface.Stats.GetStat(a_name, out value));
		return value;
	}

	/// <summary>Asks for the board, lets Steam's callbacks run, and reads every entry as "name time".</summary>
	internal static string[] Board(LeaderboardType a_type)
	{
		Leaderboards.GetLeaderboardEntries(a_type);
		Engine.Run(0.1f);
		Assert.True(Leaderboards.LeaderboardDownloaded);
		string[] rows = new string[Leaderboards.LeaderboardEntryCount];
		for (int i = 0; i < rows.Length; i++)
		{
			string name;
			string time;
			Assert.True(Leaderboards.GetLeaderboardEntry(i, out name, out time));
			rows[i] = name + " " + time;
		}
		return rows;
	}

	[Fact]
	public void StatsAchievementsAndLeaderboardsAreKeptInSteam()
	{
		StartSteam();
		Stats.SetStat(StatsType.STATS_TOTAL_WINS, 1);
		Stats.SetStat(StatsType.STATS_TOTAL_WINS, 1);
		Stats.SetHighestStat(StatsType.STATS_HIGHEST_DAMAGE_HIT, 500);
		Stats.SetHighestStat(StatsType.STATS_HIGHEST_DAMAGE_HIT, 300);
		Stats.SetLowestStat(StatsType.STATS_QUICKEST_WIN, 30f);
		Stats.SetLowestStat(StatsType.STATS_QUICKEST_WIN, 40f);
		Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_DIE);

		Assert.Equal(2, IntStat("TOTAL_WINS"));
		Assert.Equal(500, IntStat("HIGHEST_DAMAGE_HIT"));
		Assert.Equal(30f, FloatStat("QUICKEST_WIN"));
		bool died;
		Steamworks.SteamInterface.Stats.GetAchievement("ACH_DIE", out died);
		Assert.True(died);

		Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeNormal, 125);
		Engine.Run(0.1f);
		Assert.Equal(new[] { Steam.UserName + " 02:05" }, Board(LeaderboardType.LEADERBOARD_FastestTimeNormal));

		// A slower time keeps the best one; a faster one replaces it.
		Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeNormal, 200);
		Engine.Run(0.1f);
		Assert.Equal(new[] { Steam.UserName + " 02:05" }, Board(LeaderboardType.LEADERBOARD_FastestTimeNormal));
		Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeNormal, 100);
		Engine.Run(0.1f);
		Assert.Equal(new[] { Steam.UserName + " 01:40" }, Board(LeaderboardType.LEADERBOARD_FastestTimeNormal));
	}

	[Fact]
	public void StatRulesWriteOnlyWhatTheyShould()
	{
		StartSteam();
		// The stored -1 means no quickest win yet, so the first time is written although it is larger.
		Stats.SetLowestStat(StatsType.STATS_QUICKEST_WIN, 50f);
		Assert.Equal(50f, FloatStat("QUICKEST_WIN"));
		Stats.SetLowestStat(StatsType.STATS_QUICKEST_WIN, 20f);
		Assert.Equal(20f, FloatStat("QUICKEST_WIN"));

		// A stat read as the wrong type is not found, so nothing is written.
		Stats.SetStat(StatsType.STATS_DEATHS, 2.5f);
		Assert.Equal(0, IntStat("DEATHS"));

		// Outside the Steam build nothing reaches Steam.
		Config.s_steamBuild = false;
		Stats.SetStat(StatsType.STATS_DEATHS, 1);
		Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_SPRING);
		Config.s_steamBuild = true;
		Assert.Equal(0, IntStat("DEATHS"));
		bool spring;
		Steamworks.SteamInterface.Stats.GetAchievement("ACH_SPRING", out spring);
		Assert.False(spring);
	}

	[Fact]
	public void LeaderboardUploadsQueueAndDownloadsComeBestFirst()
	{
		StartSteam();
		string me = Steam.UserName;
		string name;
		string time;
		Assert.False(Leaderboards.GetLeaderboardEntry(0, out name, out time));
		Assert.Equal(string.Empty, name);

		try
		{
			// The second and third uploads come while the first is busy, so they queue behind it.
			Steam.UserName = "Ariadne";
			Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeRage, 900);
			Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeRage, 600);
			Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeBaby, 3700);
			Engine.Run(0.2f);
			Steam.UserName = "Minos";
			Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeRage, 700);
			Engine.Run(0.2f);
		}
		finally
		{
			Steam.UserName = me;
		}

		Assert.Equal(new[] { "Ariadne 10:00", "Minos 11:40" }, Board(LeaderboardType.LEADERBOARD_FastestTimeRage));
		Assert.Equal(new[] { "Ariadne 1:01:40" }, Board(LeaderboardType.LEADERBOARD_FastestTimeBaby));
		Assert.Empty(Board(LeaderboardType.LEADERBOARD_FastestTimeNormal));

		// Scores sent while a board's download is still finding it go to their own boards, in turn.
		Leaderboards.GetLeaderboardEntries(LeaderboardType.LEADERBOARD_FastestTimeNormal);
		Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeRage, 500);
		Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeBaby, 3000);
		Engine.Run(0.2f);
		Assert.Equal(0, Leaderboards.LeaderboardEntryCount);
		Assert.Equal(new[] { me + " 08:20", "Ariadne 10:00", "Minos 11:40" }, Board(LeaderboardType.LEADERBOARD_FastestTimeRage));
		Assert.Equal(new[] { me + " 50:00", "Ariadne 1:01:40" }, Board(LeaderboardType.LEADERBOARD_FastestTimeBaby));
	}
}
