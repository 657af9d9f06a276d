using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's SpellPower stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_SpellPower : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_SpellPower ()
	{
		// Sets the boost type so the base class reports this pickup as a Spell Power boost only.
		m_boostType = BoostType.BOOST_SpellPower;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int RangedPowerStatBoost()
	{
		// Spell power is stored through the ranged power boost, so spells and ranged attacks share
		// this stat.
		return 1;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		return Localize.String("% to Spell Damage!");
	}
}
