/// <summary>
/// A boost to a hero's stats that he takes up from loot and keeps for the run. Each kind says
/// how much it adds to which stat; the rest add nothing.
/// </summary>
public class StatBoost
{
	public enum BoostType
	{
		BOOST_MaxMana,
		BOOST_ManaRegen,
		BOOST_MeleePower,
		BOOST_MeleeSpeed,
		BOOST_Milk,
		BOOST_SpellLifetime,
		BOOST_SpellPower,
		BOOST_SpellSpeed,
		BOOST_Stagger,
	}

	protected BoostType m_boostType;

	public BoostType Type
	{
		get
		{
			return m_boostType;
		}
	}

	/// <summary>
	/// Hearts.
	/// </summary>
	public virtual int MaxHealthStatBoost()
	{
		return 0;
	}

	/// <summary>
	/// Casts' worth of mana.
	/// </summary>
	public virtual int MaxManaStatBoost()
	{
		return 0;
	}

	public virtual int ManaRegenBoost()
	{
		return 0;
	}

	/// <summary>
	/// Percent of melee damage.
	/// </summary>
	public virtual int MeleePowerStatBoost()
	{
		return 0;
	}

	public virtual int MeleeSpeedStatBoost()
	{
		return 0;
	}

	/// <summary>
	/// Percent of spell damage.
	/// </summary>
	public virtual int RangedPowerStatBoost()
	{
		return 0;
	}

	public virtual int RangedSpeedStatBoost()
	{
		return 0;
	}

	public virtual int SpellLifetimeStatBoost()
	{
		return 0;
	}

	/// <summary>
	/// Percent of stagger damage.
	/// </summary>
	public virtual int StaggerStatBoost()
	{
		return 0;
	}

	/// <summary>
	/// The text shown when a hero takes a boost of a_type, its amount in front where the text asks
	/// for one.
	/// </summary>
	public static string GetItemText(BoostType a_type)
	{
		switch (a_type)
		{
			case BoostType.BOOST_MaxMana: return "+1" + StatBoost_Mana.GetItemText();
			case BoostType.BOOST_ManaRegen: return StatBoost_ManaRegen.GetItemText();
			case BoostType.BOOST_MeleePower: return "+1" + StatBoost_MeleePower.GetItemText();
			case BoostType.BOOST_MeleeSpeed: return StatBoost_MeleeSpeed.GetItemText();
			case BoostType.BOOST_Milk: return StatBoost_Milk.GetItemText();
			case BoostType.BOOST_SpellLifetime: return StatBoost_SpellLifetime.GetItemText();
			case BoostType.BOOST_SpellPower: return "+1" + StatBoost_SpellPower.GetItemText();
			case BoostType.BOOST_SpellSpeed: return StatBoost_SpellSpeed.GetItemText();
			default: return "+1" + StatBoost_StaggerDamage.GetItemText();
		}
	}
}
