/*
 * Writes Steam stats in three ways: adding an amount, keeping the highest value, or keeping the
 * lowest value. Each writer first reads the current value. If that read fails, it writes nothing.
 * Every change is stored to Steam at once. Nothing happens outside Steam builds or without a Steam
 * interface.
 */
using ManagedSteam;

public static class Stats
{
	/// <summary>
	/// Runs once, on first use of Stats, and asks Steam for the current stats that the writers read
	/// back.
	/// </summary>
	static Stats()
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null)
		{
			Steamworks.SteamInterface.Stats.RequestCurrentStats();
		}
	}

	/// <summary>
	/// Despite its name, this adds to the stored value rather than replacing it.
	/// </summary>
	public static void SetStat(StatsType a_type, int a_amount)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null)
		{
			int currentAmount;
			if(Steamworks.SteamInterface.Stats.GetStat(a_type.SteamID(), out currentAmount))
			{
				// A stored 10 with an amount of 3 stores 13; a negative amount lowers the stat.
				int total = currentAmount + a_amount;
				Steamworks.SteamInterface.Stats.SetStat(a_type.SteamID(), total);
				Steamworks.SteamInterface.Stats.StoreStats();
			}
		}
	}
	
	public static void SetStat(StatsType a_type, float a_amount)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null)
		{
			float currentAmount;
			if(Steamworks.SteamInterface.Stats.GetStat(a_type.SteamID(), out currentAmount))
			{
				float total = currentAmount + a_amount;
				Steamworks.SteamInterface.Stats.SetStat(a_type.SteamID(), total);
				Steamworks.SteamInterface.Stats.StoreStats();
			}
		}
	}

	public static void SetHighestStat(StatsType a_type, int a_amount)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null)
		{
			int currentAmount;
			if(Steamworks.SteamInterface.Stats.GetStat(a_type.SteamID(), out currentAmount))
			{
				// Writes only when strictly higher, so an equal value stores nothing.
				if(a_amount > currentAmount)
				{
					Steamworks.SteamInterface.Stats.SetStat(a_type.SteamID(), a_amount);
					Steamworks.SteamInterface.Stats.StoreStats();
				}
			}
		}
	}
	
	public static void SetLowestStat(StatsType a_type, float a_amount)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null)
		{
			float currentAmount;
			if(Steamworks.SteamInterface.Stats.GetStat(a_type.SteamID(), out currentAmount))
			{
				// A negative stored value counts as unset, so any amount replaces it. For example,
				// a stored -1 with 42.5 stores 42.5, while a stored 30 with 42.5 keeps 30.
				if(currentAmount < 0.0f || a_amount < currentAmount)
				{
					Steamworks.SteamInterface.Stats.SetStat(a_type.SteamID(), a_amount);
					Steamworks.SteamInterface.Stats.StoreStats();
				}
			}
		}
	}
}
