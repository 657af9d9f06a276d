using UnityEngine;

/// <summary>
/// Plays the game from the start as a user does: boots it through the host, gives it the host's
/// commands and reads the screen's text back.
/// </summary>
public static class Play
{
	static string s_data;

	/// <summary>
	/// Starts the game with a save already holding a_save (key, value pairs), and waits out the
	/// title's fade and logo.
	/// </summary>
	public static GameManager Boot(params object[] a_save)
	{
		s_data = Fresh.Start();
		for (int i = 0; i < a_save.Length; i += 2)
		{
			PlayerPrefs.SetInt((string)a_save[i], (int)a_save[i + 1]);
		}
		return Start();
	}

	/// <summary>
	/// Quits and starts the game again on the same save.
	/// </summary>
	public static GameManager Restart()
	{
		Fresh.Start(s_data);
		return Start();
	}

	static GameManager Start()
	{
		Scenes.Boot();
		Do("wait 6");
		return GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Boots the game on a save holding a_save and starts a run as Memnon on Normal, from the title
	/// as a player does.
	/// </summary>
	public static GameManager StartRun(params object[] a_save)
	{
		GameManager gameManager = Boot(a_save);
		Do("press Space", "wait 3", "press Space", "wait 0.5", "press Space", "wait 8");
		return gameManager;
	}

	public static void Do(params string[] a_commands)
	{
		foreach (string command in a_commands)
		{
			HostProgram.Run(command);
		}
	}

	public static string Screen()
	{
		return string.Join("\n", Scenes.ScreenText());
	}

	public static bool Achieved(string a_name)
	{
		bool achieved;
		Steamworks.SteamInterface.Stats.GetAchievement(a_name, out achieved);
		return achieved;
	}

	public static int IntStat(string a_name)
	{
		int value;
		Steamworks.SteamInterface.Stats.GetStat(a_name, out value);
		return value;
	}

	/// <summary>
	/// Beats the current room's enemies, wave after wave, until its exits open, as an event room
	/// that locks them does at its end.
	/// </summary>
	public static void ClearRoom(GameManager a_gameManager)
	{
		Module room = a_gameManager.Level.CurrentModule;
		GameObject hero = a_gameManager.ActivePlayers[0];
		for (int i = 0; i < 90 && (Object.FindObjectsOfType(typeof(Enemy)).Length > 0 || room.ForceLock); i++)
		{
			// Balor's eye has no life to beat: Shamash's breath keeps the waiting hero unhurt until he
			// leaves the room, as a player's dodging would.
			if (Object.FindObjectsOfType(typeof(BalorEventEye)).Length > 0 && hero.GetComponent<ShamashBreathEffect>() == null)
			{
				hero.AddComponent<ShamashBreathEffect>().Initialize(60f);
			}
			BeatEnemies();
			Do("wait 0.5");
		}
	}

	/// <summary>
	/// Deals every enemy there is a blow it can't live through.
	/// </summary>
	public static void BeatEnemies()
	{
		foreach (Object found in Object.FindObjectsOfType(typeof(Enemy)))
		{
			((Enemy)found).TakeDamage(null, DamageType.DAMAGE_None, 100000, 0, Vector3.zero, 0f);
		}
	}
}
