/*
 * Keeps per-run statistics for each player in a static array of GameStat records that
 * InitializeStats creates. InitializeStats has to run first, because every other method except
 * SaveGameStats uses the array without a null check. Per-player setters and getters check only the
 * upper bound of the index and log a warning when it is out of range. Shared counters (time,
 * influence, rooms, events) are written to every slot but read from slot 0. Getters return strings
 * formatted for display, and SaveGameStats pushes the totals to Stats.
 */
using System.Collections.Generic;

using UnityEngine;


public static class GameStats
{
	private static GameStat[] s_gameStats;

	
	/// <summary>
	/// Drops any previous records and creates a_numStats new zeroed ones, so calling it again
	/// resets the whole run. With zero the array is empty, and the slot-0 readers below then throw
	/// IndexOutOfRangeException.
	/// </summary>
	public static void InitializeStats(int a_numStats)
	{
		if (s_gameStats != null)
		{
			for (int i = 0; i < s_gameStats.Length; i++)
			{
				s_gameStats[i] = null;
			}
			
			s_gameStats = null;
		}
		
		s_gameStats = new GameStat[a_numStats];
		
		for (int i = 0; i < a_numStats; i++)
		{
			s_gameStats[i] = new GameStat();
		}
	}
	
	
	public static void SetStatsFor(int a_playerNum, string a_name)
	{
		// Only the upper bound is checked, so a_playerNum must not be negative, or the array
		// access throws.
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].StatsFor = a_name;
		}
		else
		{
			Debug.LogWarning("No Set Stat Name For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetStatsFor(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			return s_gameStats[a_playerNum].StatsFor;
		}
		else
		{
			Debug.LogWarning("No Get Stat Name For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}

	/// <summary>
	/// Pushes every start time later by the paused span so elapsed time leaves the pause out: start
	/// 10, pause 5, end 100 gives 100 - 15 = 85 seconds.
	/// </summary>
	public static void SetPausedTime(float a_pausedTime)
	{
		for (int i = 0; i < s_gameStats.Length; i++)
		{
			s_gameStats[i].GameTimeStart += a_pausedTime;
		}
	}

	public static void SetTimeStart()
	{
		for (int i = 0; i < s_gameStats.Length; i++)
		{
			// realtimeSinceStartup is unscaled wall-clock seconds, so time-scale changes do not
			// affect the measured run length.
			s_gameStats[i].GameTimeStart = Time.realtimeSinceStartup;
		}
	}
	
	public static void SetTimeEnd()
	{
		for (int i = 0; i < s_gameStats.Length; i++)
		{
			s_gameStats[i].GameTimeEnd = Time.realtimeSinceStartup;
		}
	}

	/// <summary>
	/// Elapsed run time from slot 0, rounded to whole seconds before formatting. TimePaused is also
	/// subtracted, but no method of GameStats sets it, so it stays at the constructor's 0.
	/// </summary>
	public static string GetTotalTime()
	{
		return DravalixMath.GetFormatedTimeString(Mathf.RoundToInt(s_gameStats[0].GameTimeEnd - s_gameStats[0].GameTimeStart - s_gameStats[0].TimePaused));
	}

	/// <summary>
	/// Same sum but against a time the caller supplies instead of the stored end, which lets a
	/// running clock be shown before SetTimeEnd is called.
	/// </summary>
	public static string GetTotalTime(float a_currentTime)
	{
		return DravalixMath.GetFormatedTimeString(Mathf.RoundToInt(a_currentTime - s_gameStats[0].GameTimeStart - s_gameStats[0].TimePaused));
	}

	public static int GetTotalTimeInSeconds()
	{
		return Mathf.RoundToInt(s_gameStats[0].GameTimeEnd - s_gameStats[0].GameTimeStart - s_gameStats[0].TimePaused);
	}

	
	public static void SetDamageDealt(int a_playerNum, int a_damage)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].TotalDamageDealt += a_damage;
		}
		else
		{
			Debug.LogWarning("No Set Damage Dealt For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetDamageDealt(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			// "n0" prints the integer with group separators and no decimals, following the current
			// culture: 12345 becomes "12,345" under en-US.
			return string.Format("{0:n0}", s_gameStats[a_playerNum].TotalDamageDealt);
		}
		else
		{
			Debug.LogWarning("No Get Damage Dealt For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}
	

	public static void SetDamageTaken(int a_playerNum, int a_damage)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].TotalDamageTaken += a_damage;
		}
		else
		{
			Debug.LogWarning("No Set Damage Taken For Player Number: " + a_playerNum);
		}
	}
	
	/// <summary>
	/// The stored total is shown divided by 100. Exact multiples print as whole numbers with
	/// separators, and anything else prints as a float: 300 gives "3" and 250 gives "2.5".
	/// </summary>
	public static string GetDamageTaken(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			if (s_gameStats[a_playerNum].TotalDamageTaken % 100 == 0)
			{
				return string.Format("{0:n0}", s_gameStats[a_playerNum].TotalDamageTaken / 100);
			}
			else
			{
				return string.Format("{0}", s_gameStats[a_playerNum].TotalDamageTaken / 100.0f);
			}
		}
		else
		{
			Debug.LogWarning("No Get Damage Taken For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}

	/// <summary>
	/// Each call adds exactly one kill, so callers report kills one at a time.
	/// </summary>
	public static void SetKills(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].TotalKills++;
		}
		else
		{
			Debug.LogWarning("No Set Kill For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetKills(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			return string.Format("{0:n0}", s_gameStats[a_playerNum].TotalKills);
		}
		else
		{
			Debug.LogWarning("No Get Damage Taken For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}
	
	
	/// <summary>
	/// Influence is shared, so the amount is added to every slot to keep them equal, and readers
	/// use slot 0.
	/// </summary>
	public static void SetInfluenceGained(int a_amountGained)
	{
		for (int i = 0; i < s_gameStats.Length; i++)
		{
			s_gameStats[i].TotalInfluence += a_amountGained;
		}
	}
	
	public static string GetInfluenceGained()
	{
		return string.Format("{0:n0}", s_gameStats[0].TotalInfluence);
	}

	
	
	/// <summary>
	/// The threshold is checked on slot 0 after adding, so 250 followed by +60 reaches 310 and
	/// unlocks. Every later call also requests the unlock again while the total stays at or above
	/// 300.
	/// </summary>
	public static void SetInfluenceSpent(int a_amountSpent)
	{
		for (int i = 0; i < s_gameStats.Length; i++)
		{
			s_gameStats[i].TotalInfluenceSpent += a_amountSpent;
		}

		if (s_gameStats[0].TotalInfluenceSpent >= 300)
		{
			Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_SPEND_300_INFLUENCE );
		}
	}
	
	public static string GetInfluenceSpent()
	{
		return string.Format("{0:n0}", s_gameStats[0].TotalInfluenceSpent);
	}
	
	public static int GetInfluenceSpentAsInt()
	{
		return s_gameStats[0].TotalInfluenceSpent;
	}



	public static void SetRoomsVisited()
	{
		for (int i = 0; i < s_gameStats.Length; i++)
		{
			s_gameStats[i].TotalRoomsVisited++;
		}
	}
	
	public static string GetRoomsVisited()
	{
		return string.Format("{0:n0}", s_gameStats[0].TotalRoomsVisited);
	}
	
	

	/// <summary>
	/// Stores the value only when it strictly beats the current maximum. The 1000-damage
	/// achievement is therefore checked only on a new record: a 1000 hit after a 1200 record leaves
	/// the maximum unchanged and triggers nothing.
	/// </summary>
	public static void SetHighestDamage(int a_playerNum, int a_damage)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			if (s_gameStats[a_playerNum].HighestDamage < a_damage)
			{
				s_gameStats[a_playerNum].HighestDamage = a_damage;
				
				if (a_damage >= 1000)
				{
					Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_1000_DMG_IN_SINGLE_HIT );
				}
			}
		}
		else
		{
			Debug.LogWarning("No Set Highest Damage For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetHighestDamage(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			return string.Format("{0:n0}", s_gameStats[a_playerNum].HighestDamage);
		}
		else
		{
			Debug.LogWarning("No Get Highest Damage For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}
	
	

	public static void SetBreathsUsed(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].BreathsUsed++;
		}
		else
		{
			Debug.LogWarning("No Set Breaths Used For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetBreathsUsed(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			return string.Format("{0:n0}", s_gameStats[a_playerNum].BreathsUsed);
		}
		else
		{
			Debug.LogWarning("No Get Breaths Used For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}
	
	
	
	public static void SetEventRoomsVisited()
	{
		for (int i = 0; i < s_gameStats.Length; i++)
		{
			s_gameStats[i].EventsVisited++;
		}
	}
	
	public static string GetEventRoomsVisited()
	{
		return string.Format("{0:n0}", s_gameStats[0].EventsVisited);
	}
	
	
	public static void SetParrySuccess(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].SuccessfulParries++;
		}
		else
		{
			Debug.LogWarning("No Set Parry Success For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetParrySuccess(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			return string.Format("{0:n0}", s_gameStats[a_playerNum].SuccessfulParries);
		}
		else
		{
			Debug.LogWarning("No Get Parry Success For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}
	
	
	/// <summary>
	/// From the 30th spike on, every call requests the achievement again.
	/// </summary>
	public static void SetEnemySpiked(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].EnemiesSpiked++;
			
			if (s_gameStats[a_playerNum].EnemiesSpiked >= 30)
			{
				Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_IMPALE_30_ENEMIES );
			}
		}
		else
		{
			Debug.LogWarning("No Set Enemy Spiked For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetEnemySpiked(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			return string.Format("{0:n0}", s_gameStats[a_playerNum].EnemiesSpiked);
		}
		else
		{
			Debug.LogWarning("No Get Enemy Spiked For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}
	
	
	
	public static void SetPotsDestroyed(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			s_gameStats[a_playerNum].PotsDestroyed++;
		}
		else
		{
			Debug.LogWarning("No Set Pots Destroyed For Player Number: " + a_playerNum);
		}
	}
	
	public static string GetPotsDestroyed(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			return string.Format("{0:n0}", s_gameStats[a_playerNum].PotsDestroyed);
		}
		else
		{
			Debug.LogWarning("No Get Pots Destroyed For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}


	/// <summary>
	/// Adds damage under the enemy's name. The indexer throws for a name the constructor did not
	/// add, and the empty catch then discards the damage with no warning, as it does for any other
	/// exception here.
	/// </summary>
	public static void SetNemesisDamage(int a_playerNum, EnemyType a_type, int a_damage)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			try 
			{
				s_gameStats[a_playerNum].NemesisTracker[a_type.EnemyName()] += a_damage;
			}
			catch {}
		}
		else
		{
			Debug.LogWarning("No Set Nemesis Damage For Player Number: " + a_playerNum);
		}
	}
	
	
	/// <summary>
	/// Returns the enemy name with the largest recorded damage. The strict comparison keeps the
	/// first one found in dictionary order on ties. When no entry is above zero, it returns the
	/// localized "None" instead of an empty name.
	/// </summary>
	public static string GetNemesis(int a_playerNum)
	{
		if ((a_playerNum < s_gameStats.Length) && (s_gameStats[a_playerNum] != null))
		{
			string nemesisName = string.Empty;
			int nemesisDamage = 0;
			
			foreach (KeyValuePair<string, int> pair in s_gameStats[a_playerNum].NemesisTracker)
			{
				if (pair.Value > nemesisDamage)
				{
					nemesisName = pair.Key;
					nemesisDamage = pair.Value;
				}
			}
			
			if (nemesisName.Equals(string.Empty))
			{
				return Localize.String("None");
			}
			
			return nemesisName;
		}
		else
		{
			Debug.LogWarning("No Get Nemesis For Player Number: " + a_playerNum);
			return string.Empty;
		}
	}

	/// <summary>
	/// Does nothing when the array is null or empty. Per-player counters go to Stats once per slot,
	/// and the highest hit goes through SetHighestStat.
	/// </summary>
	public static void SaveGameStats()
	{
		if ((s_gameStats != null) && (s_gameStats.Length > 0))
		{
			for (int i = 0; i < s_gameStats.Length; i++)
			{
				Stats.SetStat( StatsType.STATS_POTS_BROKEN, s_gameStats[i].PotsDestroyed);
				Stats.SetStat( StatsType.STATS_DAMAGE_DONE, s_gameStats[i].TotalDamageDealt);
				Stats.SetStat( StatsType.STATS_ENEMIES_IMPALED, s_gameStats[i].EnemiesSpiked);
				Stats.SetStat( StatsType.STATS_DAMAGE_TAKEN, s_gameStats[i].TotalDamageTaken);
				Stats.SetStat( StatsType.STATS_ENEMIES_SLAIN, s_gameStats[i].TotalKills);
				Stats.SetStat( StatsType.STATS_BREATHS_USED, s_gameStats[i].BreathsUsed);
				Stats.SetHighestStat( StatsType.STATS_HIGHEST_DAMAGE_HIT, s_gameStats[i].HighestDamage);
			}
			
			// Shared counters hold the same value in every slot, so they are sent once from slot 0
			// rather than once per player.
			Stats.SetStat( StatsType.STATS_INFLUENCE_GAINED, s_gameStats[0].TotalInfluence);
			Stats.SetStat( StatsType.STATS_INFLUENCE_SPENT, s_gameStats[0].TotalInfluenceSpent);
			Stats.SetStat( StatsType.STATS_ROOMS_CLEARED, s_gameStats[0].TotalRoomsVisited);
		}
	}
}

/// <summary>
/// One player's counters for a run. Every numeric field starts at zero, and the nemesis table
/// starts with known enemy names mapped to zero damage.
/// </summary>
public class GameStat
{
	public GameStat()
	{
		StatsFor = string.Empty;
		TimePaused = 0.0f;
		GameTimeStart = 0f;
		GameTimeEnd = 0f;
		
		TotalDamageDealt = 0;
		TotalDamageTaken = 0;
		TotalKills = 0;
		TotalInfluence = 0;
		TotalInfluenceSpent = 0;
		TotalRoomsVisited = 0;
		HighestDamage = 0;
		BreathsUsed = 0;
		EventsVisited = 0;
		SuccessfulParries = 0;
		EnemiesSpiked = 0;
		PotsDestroyed = 0;
		NemesisTracker = new Dictionary<string, int>();
		// Seeds the tracker with the names of EnemyType values 1 to 47. ContainsKey skips names
		// that repeat, and casts or name lookups that throw are ignored. These names are the only
		// keys SetNemesisDamage can add to.
		for (int i = 1; i < 48; ++i )
		{
			try 
			{
				if ( !NemesisTracker.ContainsKey ( ((EnemyType)i).EnemyName() ) )
				{
					NemesisTracker.Add( ((EnemyType)i).EnemyName(), 0 );
				}
			}
			catch {}
		}
	}
	
	public string StatsFor { get; set; }
	
	/// <summary>
	/// Subtracted in the total-time calculations, in the same seconds unit as the start and end
	/// times.
	/// </summary>
	public float TimePaused { get; set; }
	/// <summary>
	/// Seconds from realtimeSinceStartup. SetPausedTime moves it forward so the elapsed time
	/// excludes pauses.
	/// </summary>
	public float GameTimeStart { get; set; }
	public float GameTimeEnd { get; set; }
	public int TotalDamageDealt { get; set; }
	public int TotalDamageTaken { get; set; }
	public int TotalKills { get; set; }
	public int TotalInfluence { get; set; }
	public int TotalInfluenceSpent { get; set; }
	public int TotalRoomsVisited { get; set; }
	public int HighestDamage { get; set; }
	public int BreathsUsed { get; set; }
	public int EventsVisited { get; set; }
	public int SuccessfulParries { get; set; }
	public int EnemiesSpiked { get; set; }
	public int PotsDestroyed { get; set; }
	public Dictionary<string, int> NemesisTracker { get; set; }
}
