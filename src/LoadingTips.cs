using UnityEngine;

/// <summary>
/// The tips the loading screen shows, one at a time.
/// </summary>
public static class LoadingTips
{
	private static readonly string[] TIPS =
	{
		"Hold the map button to see the rooms of the level.",
		"Tap the map button to switch the minimap between the room and the level.",
		"Hold down and press jump to drop through a platform.",
		"An exit stays shut while enemies are left in the room.",
	};

	private static int s_tipIndex;

	/// <summary>
	/// Picks the tip the next loading screen shows.
	/// </summary>
	public static void SetTipsToRandomIndex()
	{
		s_tipIndex = Random.Range(0, TIPS.Length);
	}

	public static string CurrentTip
	{
		get
		{
			return Localize.String(TIPS[s_tipIndex]);
		}
	}
}
