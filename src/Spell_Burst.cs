using UnityEngine;

/// <summary>
/// Supports all three tiers; the volley size shown in the description comes from m_numProjectiles.
/// </summary>
public class Spell_Burst : Spell {
	
	// Set these values in unity inspector
	public float m_burstTime = 0.1f;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Burst;
		// All three tiers load the same scroll texture.
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Burst_Scroll") as Texture2D;
			break;
		case SpellTier.TIER_II:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Burst_Scroll") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Burst_Scroll") as Texture2D;
			break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("Many a grunt has met its end by this spell, suspended helplessly in the air by a seemingly neverending stream of projectiles.");
	}

	public override string GetSpellDescription()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			// The count comes from m_numProjectiles, so with 5 the text reads "Fires a quick
			// volley of 5 projectiles".
			return Localize.String("Fires a quick volley of ") + m_numProjectiles + Localize.String(" projectiles");
		case SpellTier.TIER_II:
			return Localize.String("Fires a quick volley of ") + m_numProjectiles + Localize.String(" projectiles");
		case SpellTier.TIER_III:
			return Localize.String("Fires a quick volley of ") + m_numProjectiles + Localize.String(" projectiles");
		}
		return "ERROR: NO TIER III BURST";
	}

	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("Lesser Arcane Volley");
		case SpellTier.TIER_II:
			return Localize.String("Arcane Volley");
		case SpellTier.TIER_III:
			return Localize.String("Greater Arcane Volley");
		}
		return Localize.String("Spell: Burst X");
	}

	public override Texture2D GetSpellIcon()
	{
		// Each tier loads its own portrait, once per instance.
		if(m_spellIcon==null)
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_spellIcon = Resources.Load("SpellIcons/Burst_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_II:
			m_spellIcon = Resources.Load("SpellIcons/Burst2_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_spellIcon = Resources.Load("SpellIcons/Burst3_Portrait") as Texture2D;
			break;
		}
		return m_spellIcon;
	}

	// Accessors
	public float BurstTime
	{
		get{return m_burstTime;}
	}
}
