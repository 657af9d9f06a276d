using UnityEngine;

public class Spell_Bursterang : Spell {
	// Set these values in unity inspector
	public float m_burstTime = 0.1f;
	public float m_boomerangTime = 0.5f;
	public int m_boomerangTurns = 1;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Bursterang;
		// Tier II and tier III use different scroll textures.
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Bursterang_Scroll") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_BursterangT3_Scroll") as Texture2D;
			break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("It is hard to tell where they start, where they end, where they are going, or where they came from. Most don't get the chance to ponder these questions for long.");
	}

	public override string GetSpellDescription()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			// Tier II uses the singular "time"; with 3 projectiles and 1 turn the text reads
			// "volley of 3 spells that change direction 1 time".
			return Localize.String("Fires a quick volley of ") + m_numProjectiles + Localize.String(" spells that change direction ") + m_boomerangTurns + Localize.String(" time");
		case SpellTier.TIER_III:
			return Localize.String("Fires a quick volley of ") + m_numProjectiles + Localize.String(" spells that change direction ") + m_boomerangTurns + Localize.String(" times");
		}
		// The fallback uses the plural wording of tier III.
		return Localize.String("Fires a quick volley of ") + m_numProjectiles + Localize.String(" spells that change direction ") + m_boomerangTurns + Localize.String(" times");
	}

	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			return Localize.String("Chakram Volley");
		case SpellTier.TIER_III:
			return Localize.String("Greater Chakram Volley");
		}
		return Localize.String("Spell: Burst-Boomerang X");
	}

	public override Texture2D GetSpellIcon()
	{
		if(m_spellIcon==null)
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			m_spellIcon = Resources.Load("SpellIcons/Bursterang_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_spellIcon = Resources.Load("SpellIcons/BursterangT3_Portrait") as Texture2D;
			break;
		}
		return m_spellIcon;
	}

	// Accessors
	public float BurstTime
	{
		get{return m_burstTime;}
	}
	public float BoomerangTime
	{
		get{return m_boomerangTime;}
	}
	/// <summary>
	/// Exposes the int turn count as a float.
	/// </summary>
	public float BoomerangTurns
	{
		get{return m_boomerangTurns;}
	}
}
