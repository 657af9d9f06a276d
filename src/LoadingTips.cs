/// <summary>
/// The tips the loading screen shows.
/// </summary>
public static class LoadingTips
{
	/// <summary>
	/// Picks the tip the next loading screen starts with.
	/// </summary>
	public static void SetTipsToRandomIndex()
	{
	}
}
