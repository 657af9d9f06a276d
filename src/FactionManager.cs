/// <summary>
/// Who may hurt whom: characters of different factions are enemies.
/// </summary>
public static class FactionManager
{
	public enum Faction
	{
		FACTION_Friendly,
		FACTION_Enemy,
	}

	/// <summary>
	/// Whether a_attacker may hurt a_target: they are on different sides.
	/// </summary>
	public static bool IsEnemy(Character a_attacker, Character a_target)
	{
		return a_attacker.Faction != a_target.Faction;
	}
}
