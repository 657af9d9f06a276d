/*
 * Holds the tuning values and UI data for the Genesis spells. Awake stores the spawn chance as a
 * percentage and sets a scroll texture by tier. The getters return localized text and a cached
 * tier portrait.
 */
using UnityEngine;

public class Spell_Turret : Spell
{
	public float m_spawnChance = 0.05f;
	public float m_spawnRate = 0.1f;
	/// <summary>
	/// Set once in Awake, so 0.05 becomes 5; later changes to m_spawnChance do not update the
	/// description.
	/// </summary>
	private float m_spawnChanceInPercent;
	
	protected override void Awake()
	{
		base.Awake();
		
		m_spellType = SpellType.SPELL_Turret;

		m_spawnChanceInPercent = m_spawnChance * 100;
		
		// Only TIER_I and TIER_II set a scroll texture, and both set the same one. Any other tier
		// leaves the material's texture unchanged.
		switch(m_tier)
		{
		case Spell.SpellTier.TIER_I: 	m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Turret_Scroll") as Texture2D; 	break;
		case Spell.SpellTier.TIER_II: 	m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Turret_Scroll") as Texture2D;	break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("Magic users must be careful when they dabble in spells that can invoke spells of their own, the results could put them out of a job.");
	}
	
	public override string GetSpellDescription()
	{
		// Every branch builds the same text. With the defaults it reads "Has a 5% chance to fire
		// projectiles randomly every 0.1 seconds".
		switch(m_tier)
		{
		case SpellTier.TIER_I:		return Localize.String("Has a ")  + m_spawnChanceInPercent + Localize.String("% chance to fire projectiles randomly every ") + m_spawnRate + Localize.String(" seconds"); 
		case SpellTier.TIER_II:		return Localize.String("Has a ")  + m_spawnChanceInPercent + Localize.String("% chance to fire projectiles randomly every ") + m_spawnRate + Localize.String(" seconds");
		default:					return Localize.String("Has a ")  + m_spawnChanceInPercent + Localize.String("% chance to fire projectiles randomly every ") + m_spawnRate + Localize.String(" seconds");
		}
	}
	
	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case Spell.SpellTier.TIER_I: 	return Localize.String("Genesis");
		case Spell.SpellTier.TIER_II: 	return Localize.String("Greater Genesis");
		// Any tier other than TIER_I or TIER_II gets this name.
		default:						return Localize.String("Spell: Mayhem X");
		}
	}
	
	public override Texture2D GetSpellIcon()
	{
		// Loaded once per instance. A tier with no portrait leaves the cache null, so the load
		// runs again on each call.
		if(m_spellIcon == null)
		{
			switch(m_tier)
			{
			case Spell.SpellTier.TIER_I: 	m_spellIcon = Resources.Load("SpellIcons/Turret_Portrait")	as Texture2D; 		break;
			case Spell.SpellTier.TIER_II: 	m_spellIcon = Resources.Load("SpellIcons/Turret2_Portrait") as Texture2D;		break;
			}
		}

		return m_spellIcon;
	}
	
	public float SpawnChance
	{
		get	 { return m_spawnChance; }
	}
	
	public float SpawnRate
	{
		get { return m_spawnRate; }
	}
}
