using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the player's Spell Lifetime stat.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_SpellLifetime : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_SpellLifetime ()
	{
		// Sets the boost type so the base class reports this pickup as a Spell Lifetime boost
		// only.
		m_boostType = BoostType.BOOST_SpellLifetime;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int SpellLifetimeStatBoost()
	{
		return 1;
	}

	// Returns the string to display the stat boost in the inventory UI.
	public static string GetItemText()
	{
		// Lifetime is shown to the player as range, so the text names range and not lifetime.
		return Localize.String("Spell Range Up!");
	}
}
