using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's Melee Speed stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_MeleeSpeed : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_MeleeSpeed ()
	{
		// Sets the boost type so the base class reports this pickup as a Melee Speed boost only.
		m_boostType = BoostType.BOOST_MeleeSpeed;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int MeleeSpeedStatBoost()
	{
		// Two units per pickup, double the other single-stat boosts, while the item text stays
		// generic.
		return 2;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		return Localize.String("Melee Speed Up!");
	}
}
