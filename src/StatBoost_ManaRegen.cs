using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's Mana Regen stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_ManaRegen : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_ManaRegen ()
	{
		// Sets the boost type so the base class reports this pickup as a Mana Regen boost only.
		m_boostType = BoostType.BOOST_ManaRegen;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int ManaRegenBoost()
	{
		// One step of regen per pickup; the inventory text names no amount, so changing this value
		// needs no text change.
		return 1;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		return Localize.String("Mana Regen Up!");
	}
}
