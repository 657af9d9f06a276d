// Stand-in for the ManagedSteam wrapper of the Steamworks API: a small working replacement with no
// network. Stats and achievements are kept per user, leaderboards per board, in files under
// Application.persistentDataPath/Steam; the app's stats and boards (types, defaults, sort order)
// are read from ProjectSettings/Steamworks.txt. Results come back through callbacks delivered by
// Steam.Update, once a frame, as Steam's do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ManagedSteam.CallbackStructures;
using ManagedSteam.Exceptions;
using ManagedSteam.SteamTypes;

namespace ManagedSteam
{
	public class Steam
	{
		static Steam s_loaded;

		/// <summary>The signed-in user's name; a test may sign in as someone else.</summary>
		public static string UserName = Environment.UserName;

		internal readonly List<Action> m_callbacks = new List<Action>();

		Steam()
		{
			Stats = new SteamStats(this);
			Friends = new SteamFriends();
		}

		public SteamStats Stats { get; private set; }
		public SteamFriends Friends { get; private set; }
		public event Action<Exception> ExceptionThrown;

		/// <summary>Whether Steam must start the game itself; here it never must.</summary>
		public static bool RestartAppIfNecessary(uint a_appId)
		{
			return false;
		}

		/// <summary>Opens the interface; a second one before the first is released throws.</summary>
		public static Steam Initialize()
		{
			if (s_loaded != null)
			{
				throw new AlreadyLoadedException("Steam is already initialized");
			}
			s_loaded = new Steam();
			return s_loaded;
		}

		/// <summary>Delivers the callbacks of the requests made since the last update.</summary>
		public void Update()
		{
			Action[] due = m_callbacks.ToArray();
			m_callbacks.Clear();
			foreach (Action callback in due)
			{
				try
				{
					callback();
				}
				catch (Exception e)
				{
					if (ExceptionThrown == null)
					{
						throw;
					}
					ExceptionThrown(e);
				}
			}
		}

		public void ReleaseManagedResources()
		{
			m_callbacks.Clear();
			if (s_loaded == this)
			{
				s_loaded = null;
			}
		}

		public void Shutdown()
		{
			ReleaseManagedResources();
		}
	}

	public class SteamFriends
	{
		public event Action<GameOverlayActivated> GameOverlayActivated;

		public string GetFriendPersonaName(UserID a_user)
		{
			return a_user.Name;
		}
	}

	public class SteamStats
	{
		/// <summary>A stat's or board's settings from the app's schema.</summary>
		class Definition
		{
			internal bool m_float;
			internal float m_default;
			internal bool m_ascending;
		}

		class Entry
		{
			internal string m_user;
			internal int m_score;
			internal int[] m_details;
		}

		static Dictionary<string, Definition> s_stats;
		static Dictionary<string, Definition> s_boards;

		readonly Steam m_steam;
		readonly List<string> m_boardNames = new List<string>();
		readonly List<Entry[]> m_downloads = new List<Entry[]>();
		Dictionary<string, string> m_userStats;
		string m_userStatsFile;

		internal SteamStats(Steam a_steam)
		{
			m_steam = a_steam;
		}

		public event Action<LeaderboardFindResult, bool> LeaderboardFindResult;
		public event Action<LeaderboardScoresDownloaded, bool> LeaderboardScoresDownloaded;

		static string Folder
		{
			get
			{
				string folder = Path.Combine(UnityEngine.Application.persistentDataPath, "Steam");
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		static void ReadSchema()
		{
			if (s_stats != null)
			{
				return;
			}
			s_stats = new Dictionary<string, Definition>();
			s_boards = new Dictionary<string, Definition>();
			foreach (string raw in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "Steamworks.txt")))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				// "stat NAME int|float DEFAULT" or "board ascending|descending NAME WITH SPACES"
				string[] words = line.Split(new[] { ' ' }, 3);
				if (words[0] == "stat")
				{
					string[] rest = words[2].Split(' ');
					s_stats[words[1]] = new Definition { m_float = rest[0] == "float", m_default = float.Parse(rest[1], CultureInfo.InvariantCulture) };
				}
				else
				{
					s_boards[words[2]] = new Definition { m_ascending = words[1] == "ascending" };
				}
			}
		}

		//====================== Stats and achievements =====================

		/// <summary>Reloads the signed-in user's stats from what was stored.</summary>
		public void RequestCurrentStats()
		{
			m_userStatsFile = null;
		}

		Dictionary<string, string> UserStats()
		{
			string file = Path.Combine(Folder, "stats-" + Steam.UserName + ".txt");
			if (m_userStatsFile != file)
			{
				m_userStatsFile = file;
				m_userStats = new Dictionary<string, string>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						string[] pair = line.Split('\t');
						m_userStats[pair[0]] = pair[1];
					}
				}
			}
			return m_userStats;
		}

		bool Stat(string a_name, bool a_float, out float a_value)
		{
			ReadSchema();
			Definition definition;
			a_value = 0f;
			if (!s_stats.TryGetValue(a_name, out definition) || definition.m_float != a_float)
			{
				return false;
			}
			string stored;
			a_value = UserStats().TryGetValue(a_name, out stored) ? float.Parse(stored, CultureInfo.InvariantCulture) : definition.m_default;
			return true;
		}

		/// <summary>False for a stat the app doesn't have, or one of the other type.</summary>
		public bool GetStat(string a_name, out int a_value)
		{
			float value;
			bool found = Stat(a_name, false, out value);
			a_value = (int)value;
			return found;
		}

		public bool GetStat(string a_name, out float a_value)
		{
			return Stat(a_name, true, out a_value);
		}

		public bool SetStat(string a_name, int a_value)
		{
			float ignored;
			return Stat(a_name, false, out ignored) && Set(a_name, a_value.ToString(CultureInfo.InvariantCulture));
		}

		public bool SetStat(string a_name, float a_value)
		{
			float ignored;
			return Stat(a_name, true, out ignored) && Set(a_name, a_value.ToString("R", CultureInfo.InvariantCulture));
		}

		bool Set(string a_name, string a_value)
		{
			UserStats()[a_name] = a_value;
			return true;
		}

		public bool SetAchievement(string a_name)
		{
			return Set("achievement " + a_name, "1");
		}

		public bool GetAchievement(string a_name, out bool a_achieved)
		{
			a_achieved = UserStats().ContainsKey("achievement " + a_name);
			return true;
		}

		/// <summary>Keeps what was set since the last store.</summary>
		public bool StoreStats()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in UserStats())
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(m_userStatsFile, lines);
			return true;
		}

		//====================== Leaderboards =====================

		static string BoardFile(string a_name)
		{
			return Path.Combine(Folder, "board-" + a_name + ".txt");
		}

		List<Entry> ReadBoard(string a_name)
		{
			List<Entry> entries = new List<Entry>();
			if (File.Exists(BoardFile(a_name)))
			{
				foreach (string line in File.ReadAllLines(BoardFile(a_name)))
				{
					string[] fields = line.Split('\t');
					List<int> details = new List<int>();
					foreach (string detail in fields[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						details.Add(int.Parse(detail));
					}
					entries.Add(new Entry { m_user = fields[0], m_score = int.Parse(fields[1]), m_details = details.ToArray() });
				}
			}
			return entries;
		}

		/// <summary>Finds the app's board by name; the callback's flag is set where there is none.</summary>
		public void FindLeaderboard(string a_name)
		{
			ReadSchema();
			bool missing = !s_boards.ContainsKey(a_name);
			if (!missing && !m_boardNames.Contains(a_name))
			{
				m_boardNames.Add(a_name);
			}
			LeaderboardHandle handle = new LeaderboardHandle(missing ? -1 : m_boardNames.IndexOf(a_name));
			m_steam.m_callbacks.Add(() =>
			{
				if (LeaderboardFindResult != null)
				{
					LeaderboardFindResult(new LeaderboardFindResult(handle), missing);
				}
			});
		}

		public string GetLeaderboardName(LeaderboardHandle a_board)
		{
			return m_boardNames[a_board.Index];
		}

		public int GetLeaderboardEntryCount(LeaderboardHandle a_board)
		{
			return ReadBoard(m_boardNames[a_board.Index]).Count;
		}

		/// <summary>KeepBest keeps the user's earlier score where it ranks better by the board's sort order.</summary>
		public void UploadLeaderboardScore(LeaderboardHandle a_board, LeaderboardUploadScoreMethod a_method, int a_score, int[] a_details)
		{
			string name = m_boardNames[a_board.Index];
			bool ascending = s_boards[name].m_ascending;
			List<Entry> entries = ReadBoard(name);
			Entry mine = entries.Find(e => e.m_user == Steam.UserName);
			if (mine == null)
			{
				mine = new Entry { m_user = Steam.UserName };
				entries.Add(mine);
			}
			else if (a_method == LeaderboardUploadScoreMethod.KeepBest && (ascending ? mine.m_score <= a_score : mine.m_score >= a_score))
			{
				return;
			}
			mine.m_score = a_score;
			mine.m_details = a_details;
			List<string> lines = new List<string>();
			foreach (Entry e in entries)
			{
				lines.Add(e.m_user + "\t" + e.m_score + "\t" + string.Join(",", e.m_details));
			}
			File.WriteAllLines(BoardFile(name), lines);
		}

		/// <summary>Downloads the global ranks a_start to a_end, both included; rank 1 is the best.</summary>
		public void DownloadLeaderboardEntries(LeaderboardHandle a_board, LeaderboardDataRequest a_request, int a_start, int a_end)
		{
			string name = m_boardNames[a_board.Index];
			bool ascending = s_boards[name].m_ascending;
			List<Entry> entries = ReadBoard(name);
			// A stable sort: equal scores keep the order they were first uploaded in.
			List<Entry> ranked = new List<Entry>();
			foreach (Entry e in entries)
			{
				int at = ranked.FindIndex(r => ascending ? e.m_score < r.m_score : e.m_score > r.m_score);
				ranked.Insert(at < 0 ? ranked.Count : at, e);
			}
			int first = Math.Max(a_start, 1);
			int count = Math.Max(0, Math.Min(a_end, ranked.Count) - first + 1);
			Entry[] download = ranked.GetRange(first - 1, count).ToArray();
			m_downloads.Add(download);
			LeaderboardEntriesHandle handle = new LeaderboardEntriesHandle(m_downloads.Count - 1);
			m_steam.m_callbacks.Add(() =>
			{
				if (LeaderboardScoresDownloaded != null)
				{
					LeaderboardScoresDownloaded(new LeaderboardScoresDownloaded(handle, download.Length), false);
				}
			});
		}

		/// <summary>The downloaded entry at a_index, its details copied into a_details as far as they fit.</summary>
		public bool GetDownloadedLeaderboardEntry(LeaderboardEntriesHandle a_entries, int a_index, out LeaderboardEntry a_entry, int[] a_details)
		{
			Entry[] download = m_downloads[a_entries.Index];
			if (a_index < 0 || a_index >= download.Length)
			{
				a_entry = new LeaderboardEntry();
				return false;
			}
			Entry e = download[a_index];
			Array.Copy(e.m_details, a_details, Math.Min(e.m_details.Length, a_details.Length));
			a_entry = new LeaderboardEntry(new UserID(e.m_user), e.m_score);
			return true;
		}
	}
}
