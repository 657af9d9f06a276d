using System.Collections.Generic;

/// <summary>
/// The bosses a run has beaten.
/// </summary>
public static class BossManager
{
	private static List<EnemyType> s_defeated = new List<EnemyType>();

	/// <summary>
	/// A new run has beaten no boss yet.
	/// </summary>
	public static void Reset()
	{
		s_defeated = new List<EnemyType>();
	}

	/// <summary>
	/// A boss of kind a_type has fallen this run.
	/// </summary>
	public static void SetDefeated(EnemyType a_type)
	{
		s_defeated.Add(a_type);
	}

	public static bool GetDefeated(EnemyType a_type)
	{
		return s_defeated.Contains(a_type);
	}
}
