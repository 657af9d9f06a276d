using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's Melee Power stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_MeleePower : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_MeleePower ()
	{
		m_boostType = BoostType.BOOST_MeleePower;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int MeleePowerStatBoost()
	{
		// One unit per pickup; the leading "%" in the item text suggests the caller shows this
		// amount as a percentage.
		return 1;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		// The text begins with a percent sign, so the caller is expected to put the amount in
		// front of it.
		return Localize.String("% to Melee Damage!");
	}
}
