/*
 * Holds the tuning values and UI data for the Chakram Genesis spells. Awake stores the spawn
 * chance as a percentage and sets a scroll texture for TIER_II or TIER_III. The getters return
 * localized text and a cached portrait. The properties expose spawn timing, the direction-change
 * settings and the projectile prefab.
 */
using UnityEngine;

public class Spell_Turreterang : Spell
{
	public float m_spawnChance = 0.05f;
	public float m_spawnRate = 0.1f;
	public float m_boomerangTime = 0.5f;
	/// <summary>
	/// Number of direction changes; it appears in the description and is returned as a float by
	/// BoomerangTurns.
	/// </summary>
	public int m_boomerangTurns = 1;
	/// <summary>
	/// Computed once in Awake, so 0.05 becomes 5; later changes to m_spawnChance do not update the
	/// description.
	/// </summary>
	private float m_spawnChanceInPercent;
	public GameObject m_spawnedProjectile;
	
	protected override void Awake()
	{
		base.Awake();
		
		m_spellType = SpellType.SPELL_Turreterang;

		m_spawnChanceInPercent = m_spawnChance * 100;

		// Only TIER_II and TIER_III have scroll textures. TIER_I or any other tier leaves the
		// material's texture unchanged.
		switch(m_tier)
		{
			case Spell.SpellTier.TIER_II: 	m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Turreterang_Scroll") as Texture2D;	break;
			case Spell.SpellTier.TIER_III: 	m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_TurreterangT3_Scroll") as Texture2D;	break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("Only the most gifted magic users are capable of teaching magic " +
			"how to do magic. It really is quite extraordinary.");
	}
	
	public override string GetSpellDescription()
	{
		switch(m_tier)
		{
		// Every branch builds the same text. With the defaults it reads "Has a 5% chance to fire
		// projectiles randomly every 0.1 seconds that change direction 1 times".
		case SpellTier.TIER_II:		return Localize.String("Has a ")  + m_spawnChanceInPercent + Localize.String("% chance to fire projectiles randomly every ") + m_spawnRate + Localize.String(" seconds that change direction ") + m_boomerangTurns + Localize.String(" times"); 
		case SpellTier.TIER_III:	return Localize.String("Has a ")  + m_spawnChanceInPercent + Localize.String("% chance to fire projectiles randomly every ") + m_spawnRate + Localize.String(" seconds that change direction ") + m_boomerangTurns + Localize.String(" times");
		default:					return Localize.String("Has a ")  + m_spawnChanceInPercent + Localize.String("% chance to fire projectiles randomly every ") + m_spawnRate + Localize.String(" seconds that change direction ") + m_boomerangTurns + Localize.String(" times");
		}
	}
	
	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_II:		return Localize.String("Chakram Genesis"); 
		case SpellTier.TIER_III:	return Localize.String("Greater Chakram Genesis");
		// Any tier other than TIER_II or TIER_III gets this name.
		default:					return Localize.String("Spell: Mayhem-Boomerang X");
		}
	}
	
	public override Texture2D GetSpellIcon()
	{
		if(m_spellIcon == null)
		{
			// Loaded once per instance. TIER_I or an unlisted tier leaves the cache null, so the
			// load is attempted on every call.
			switch(m_tier)
			{
			case SpellTier.TIER_II:		m_spellIcon = Resources.Load("SpellIcons/Turreterang_Portrait") as Texture2D; 		break;
			case SpellTier.TIER_III:	m_spellIcon = Resources.Load("SpellIcons/TurreterangT3_Portrait") as Texture2D;		break;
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
	
	public float BoomerangTime
	{
		get { return m_boomerangTime; }
	}
	
	/// <summary>
	/// The int field widens to float here, so 1 is returned as 1.0.
	/// </summary>
	public float BoomerangTurns
	{
		get { return m_boomerangTurns; }
	}
	
	public GameObject SpawnedProjectile
	{
		get { return m_spawnedProjectile; }
	}
}
