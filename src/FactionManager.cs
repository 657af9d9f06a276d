/// <summary>
/// Who may hurt whom: characters of different factions are enemies.
/// </summary>
public static class FactionManager
{
	/// <summary>
	/// The sides, as the numbers characters hold.
	/// </summary>
	public static class Faction
	{
		public const int FACTION_Enemy = 0;
		public const int FACTION_Friendly = 1;
		/// <summary>
		/// A maddened character's: it is at odds with both sides.
		/// </summary>
		public const int FACTION_Mad = 2;
	}

	/// <summary>
	/// Whether a_attacker may hurt a_target: they are on different sides.
	/// </summary>
	public static bool IsEnemy(Character a_attacker, Character a_target)
	{
		return a_attacker.Faction != a_target.Faction;
	}
}
