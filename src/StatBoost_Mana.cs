using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's Max Mana stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_Mana : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_Mana ()
	{
		// Sets the boost type the base class reports, which ties this pickup to the Max Mana slot
		// only.
		m_boostType = BoostType.BOOST_MaxMana;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int MaxManaStatBoost()
	{
		// The inventory text carries no number, so the amount shown to the player must be prefixed
		// by the caller; keep this value and that prefix in step.
		return 1;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		return Localize.String(" to Max Mana!");
	}
}
