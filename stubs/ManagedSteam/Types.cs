// Stand-in for ManagedSteam's value types, callback structures and exceptions, as the game uses
// them: handles to a found board and to a downloaded range, a user, an entry and the callbacks.
using System;

namespace ManagedSteam.SteamTypes
{
	public enum LeaderboardDataRequest
	{
		Global,
	}

	public enum LeaderboardUploadScoreMethod
	{
		KeepBest,
	}

	public struct LeaderboardHandle
	{
		internal readonly int Index;
		internal LeaderboardHandle(int a_index) { Index = a_index; }
	}

	public struct LeaderboardEntriesHandle
	{
		internal readonly int Index;
		internal LeaderboardEntriesHandle(int a_index) { Index = a_index; }
	}

	/// <summary>
	/// This stub identifies a user by the name stored on the board, which GetFriendPersonaName
	/// hands back as is; Steam identifies a user by a 64-bit Steam ID instead.
	/// </summary>
	public struct UserID
	{
		internal readonly string Name;
		internal UserID(string a_name) { Name = a_name; }
	}

	public struct LeaderboardEntry
	{
		public readonly UserID User;
		public readonly int Score;

		internal LeaderboardEntry(UserID a_user, int a_score)
		{
			User = a_user;
			Score = a_score;
		}
	}
}

namespace ManagedSteam.CallbackStructures
{
	using ManagedSteam.SteamTypes;

	public struct GameOverlayActivated
	{
		public bool Active;
	}

	public struct LeaderboardFindResult
	{
		public readonly LeaderboardHandle Leaderboard;
		internal LeaderboardFindResult(LeaderboardHandle a_board) { Leaderboard = a_board; }
	}

	public struct LeaderboardScoresDownloaded
	{
		public readonly LeaderboardEntriesHandle Entries;
		public readonly int EntryCount;

		internal LeaderboardScoresDownloaded(LeaderboardEntriesHandle a_entries, int a_count)
		{
			Entries = a_entries;
			EntryCount = a_count;
		}
	}
}

namespace ManagedSteam.Exceptions
{
	public class AlreadyLoadedException : Exception
	{
		public AlreadyLoadedException(string a_message) : base(a_message) { }
	}

	public class SteamInitializeFailedException : Exception
	{
		public SteamInitializeFailedException(string a_message) : base(a_message) { }
	}

	public class SteamInterfaceInitializeFailedException : Exception
	{
		public SteamInterfaceInitializeFailedException(string a_message) : base(a_message) { }
	}
}
