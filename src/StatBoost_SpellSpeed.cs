using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's Spell Speed stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_SpellSpeed : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_SpellSpeed ()
	{
		// Sets the boost type so the base class reports this pickup as a Spell Speed boost only.
		m_boostType = BoostType.BOOST_SpellSpeed;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int RangedSpeedStatBoost()
	{
		// Spell speed is stored through the ranged speed boost, so the two share one stat.
		return 1;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		return Localize.String("Spell Speed Up!");
	}
}
