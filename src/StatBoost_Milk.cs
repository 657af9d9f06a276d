/*
 * Stat boost that raises several stats at once under BOOST_Milk: max health by 1, and max mana,
 * melee power, ranged power and stagger by 3 each.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////////////////
///
/// This StatBoost improves the multiple player stats.
///
/////////////////////////////////////////////////////////////////////////
public class StatBoost_Milk : StatBoost
{
	/////////////////////////////////////////////////////////////////////
	///
	/// Constructor.
	///
	/////////////////////////////////////////////////////////////////////

	public StatBoost_Milk ()
	{
		m_boostType = BoostType.BOOST_Milk;
	}

	/////////////////////////////////////////////////////////////////////
	///
	/// StatBoost functions.
	///
	/////////////////////////////////////////////////////////////////////

	public override int MaxHealthStatBoost()
	{
		return 1;
	}

	public override int MaxManaStatBoost()
	{
		return 3;
	}

	public override int MeleePowerStatBoost()
	{
		return 3;
	}

	public override int RangedPowerStatBoost()
	{
		return 3;
	}

	public override int StaggerStatBoost()
	{
		return 3;
	}

	/// <summary>
	/// Unlike the single-stat boosts, whose texts follow an amount, this text is a complete
	/// message.
	/// </summary>
	public static string GetItemText()
	{
		return Localize.String("Milk! All stats up!");
	}
}
