/*
 * Uploads and downloads Steam leaderboard scores through shared static fields and the two Steam
 * callbacks that Init attaches. UpdateLeaderboard and GetLeaderboardEntries each start an
 * asynchronous find. LeaderboardFound matches the returned board name against the pending upload
 * and download, then sends the score or requests entries. LeaderboardStatsRecieved keeps the
 * downloaded result, and GetLeaderboardEntry reads from it only after that callback has succeeded.
 * Waiting uploads sit in two parallel lists that are added to and removed from together.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ManagedSteam;
using ManagedSteam.CallbackStructures;
using ManagedSteam.SteamTypes;

/// <summary>
/// Works one Steam leaderboard upload at a time; further uploads queue while s_busy is set. A find's
/// result goes to the upload or the download that asked for its board.
/// </summary>
public static class Leaderboards
{
	/// <summary>
	/// Set once Init has attached the callbacks, so later calls do not attach them twice.
	/// </summary>
	private static bool s_initialized;
	private static bool s_busy;
	private static int s_score;
	private static string s_leaderboard;
	private static string s_downloadLeaderboard;
	/// <summary>
	/// Parallel to s_leaderboardQueue: index i of each list holds one waiting upload. Both lists
	/// are created on the first queued call.
	/// </summary>
	private static List<int> s_scoreQueue;
	private static List<LeaderboardType> s_leaderboardQueue;
	private static bool s_downloadEntries;
	private static bool s_uploadEntries;
	
	/// <summary>
	/// False from the start of each download request until its callback succeeds, so callers can
	/// poll LeaderboardDownloaded.
	/// </summary>
	private static bool s_entriesDownloaded;
	private static LeaderboardScoresDownloaded s_leaderboardHandle;
	
	public static bool LeaderboardDownloaded { get { return s_entriesDownloaded; } }
	/// <summary>
	/// Reads the stored callback result, so it has meaning only once LeaderboardDownloaded is true.
	/// </summary>
	public static int LeaderboardEntryCount { get { return s_leaderboardHandle.EntryCount; } }
	
	public static void UpdateLeaderboard(LeaderboardType a_type, int a_score)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null && Init())
		{
			if(!s_busy)
			{
				s_busy = true;
				// Set only when a find for an upload is actually started.
				s_uploadEntries = true;
				
				s_leaderboard = a_type.SteamID();
				s_score = a_score;
				Steamworks.SteamInterface.Stats.FindLeaderboard(s_leaderboard);
			}
			else
			{
				if(s_scoreQueue == null)
				{
					s_scoreQueue = new List<int>();
				}
				
				if(s_leaderboardQueue == null)
				{
					s_leaderboardQueue = new List<LeaderboardType>();
				}
				
				s_scoreQueue.Add(a_score);
				s_leaderboardQueue.Add(a_type);
			}
		}
	}
	
	private static void LeaderboardFound(LeaderboardFindResult a_result, bool a_failure)
	{
		if(a_failure)
		{
			// A failed find does not say which board it was for, so the pending upload's name is
			// logged if there is one, else the download's.
			Debug.LogError("Leaderboard " + (s_uploadEntries ? s_leaderboard : s_downloadLeaderboard) + " was not found");
			if(s_uploadEntries)
			{
				s_uploadEntries = false;
				// Clearing s_busy lets the next UpdateLeaderboard call start a find straight away.
				s_busy = false;
			}
		}
		else
		{
			string found = Steamworks.SteamInterface.Stats.GetLeaderboardName(a_result.Leaderboard);
			if(s_uploadEntries && found == s_leaderboard)
			{
				// KeepBest has Steam keep the better of the old and new score. The details array
				// holds the character codes of the board name.
				Steamworks.SteamInterface.Stats.UploadLeaderboardScore(a_result.Leaderboard, LeaderboardUploadScoreMethod.KeepBest, s_score, StringToIntArray(s_leaderboard));
				s_uploadEntries = false;
				s_busy = false;
			}

			// Runs the next queued upload once no upload is pending, so a download's find does not
			// start it over the one still waiting for its board.
			if(!s_busy && s_scoreQueue != null && s_scoreQueue.Count > 0)
			{
				s_busy = false;
				
				// s_busy is false here, so UpdateLeaderboard starts a find instead of queueing,
				// and the head removed below is the entry just sent.
				UpdateLeaderboard(s_leaderboardQueue[0], s_scoreQueue[0]);
				
				s_scoreQueue.RemoveAt(0);
				s_leaderboardQueue.RemoveAt(0);
			}

			if(s_downloadEntries && found == s_downloadLeaderboard)
			{
				// Requests global ranks from 0 up to at most 500; a board with 1200 entries gives
				// the range 0 to 500.
				Steamworks.SteamInterface.Stats.DownloadLeaderboardEntries(a_result.Leaderboard, LeaderboardDataRequest.Global, 0, 
					Mathf.Min(Steamworks.SteamInterface.Stats.GetLeaderboardEntryCount(a_result.Leaderboard), 500));
				s_downloadEntries = false;
			}
		}
	}

	public static void GetLeaderboardEntries(LeaderboardType a_type)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null && Init())
		{
			s_downloadLeaderboard = a_type.SteamID();
			s_downloadEntries = true;
			// Cleared before the find, so entries from an earlier board are not read while this
			// one loads.
			s_entriesDownloaded = false;
			Steamworks.SteamInterface.Stats.FindLeaderboard(s_downloadLeaderboard);
		}
	}
	
	private static void LeaderboardStatsRecieved(LeaderboardScoresDownloaded a_value, bool a_failure)
	{
		if(a_failure)
		{
			Debug.LogError("Leaderboard " + s_downloadLeaderboard + " did not download");
		}
		else
		{
			s_entriesDownloaded = true;
			s_leaderboardHandle = a_value;
		}
	}

	public static bool GetLeaderboardEntry(int a_position, out string a_name, out string a_score)
	{
		if(Config.s_steamBuild && Steamworks.SteamInterface != null && Init() && s_entriesDownloaded)
		{
			LeaderboardEntry leaderboardEntry;
			// An empty string gives a zero-length details array, so no per-entry details are read
			// back.
			Steamworks.SteamInterface.Stats.GetDownloadedLeaderboardEntry(s_leaderboardHandle.Entries, a_position, out leaderboardEntry, StringToIntArray(string.Empty));
			a_name = Steamworks.SteamInterface.Friends.GetFriendPersonaName(leaderboardEntry.User);
			a_score = DravalixMath.GetFormatedTimeString(leaderboardEntry.Score);
			return true;
		}
		
		a_name = string.Empty;
		a_score = string.Empty;
		return false;
	}

	/// <summary>
	/// Returns false only when no Steam interface exists. The handlers are attached on the first
	/// call that gets past that check.
	/// </summary>
	private static bool Init()
	{
		if(Steamworks.SteamInterface == null)
		{
			return false;
		}
		if(!s_initialized)
		{
			Steamworks.SteamInterface.Stats.LeaderboardFindResult += LeaderboardFound;
			Steamworks.SteamInterface.Stats.LeaderboardScoresDownloaded += LeaderboardStatsRecieved;
			s_initialized = true;
		}
		return true;
	}
	
	private static int[] StringToIntArray(string val)
	{
		// Each character becomes its UTF-16 code; "AB" gives {65, 66}.
		int[] intArray = new int[val.Length];
		for(int i = 0; i < val.Length; i++)
		{
			intArray[i] = Convert.ToInt32(val[i]);
		}
		return intArray;
	}
}
