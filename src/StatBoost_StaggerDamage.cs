using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's Stagger Damage stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_StaggerDamage : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_StaggerDamage ()
	{
		// Sets the boost type so the base class reports this pickup as a Stagger boost only.
		m_boostType = BoostType.BOOST_Stagger;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int StaggerStatBoost()
	{
		// One unit per pickup; the leading "%" in the item text suggests the caller shows this
		// amount as a percentage.
		return 1;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		return Localize.String("% to Stagger Damage!");
	}
}
