using UnityEngine;

/// <summary>
/// Small maths helpers shared by the game's scripts.
/// </summary>
public static class DravalixMath
{
	/// <summary>
	/// Puts a_list in a random order.
	/// </summary>
	public static void Shuffle<T>(this System.Collections.Generic.IList<T> a_list)
	{
		for (int i = a_list.Count - 1; i > 0; --i)
		{
			int j = Random.Range(0, i + 1);
			T swap = a_list[i];
			a_list[i] = a_list[j];
			a_list[j] = swap;
		}
	}

	/// <summary>
	/// True half of the time.
	/// </summary>
	public static bool FiftyFifty()
	{
		return Random.Range(0, 2) == 0;
	}

	/// <summary>
	/// Seconds as minutes and seconds, such as 125 to "02:05"; an hour or more leads with the hours,
	/// as in "1:02:05".
	/// </summary>
	public static string GetFormatedTimeString(int a_seconds)
	{
		int hours = a_seconds / 3600;
		int minutes = (a_seconds / 60) % 60;
		int seconds = a_seconds % 60;
		if (hours > 0)
		{
			return string.Format("{0}:{1:00}:{2:00}", hours, minutes, seconds);
		}
		return string.Format("{0:00}:{1:00}", minutes, seconds);
	}

	/// <summary>
	/// The point on the play plane: the same x and y, with z at 0.
	/// </summary>
	public static Vector3 ZeroZ(this Vector3 a_point)
	{
		return new Vector3(a_point.x, a_point.y, 0f);
	}
}
