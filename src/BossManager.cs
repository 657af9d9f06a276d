/// <summary>
/// The bosses a run meets.
/// </summary>
public static class BossManager
{
	/// <summary>
	/// A new run has met no boss yet.
	/// </summary>
	public static void Reset()
	{
	}
}
