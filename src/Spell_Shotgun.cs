using UnityEngine;

/// <summary>
/// Cone spell supporting all three tiers; the projectile count in the description comes from
/// m_numProjectiles.
/// </summary>
public class Spell_Shotgun : Spell {
	
	// Set these values in unity inspector
	public float m_offsetAngle = 10f;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Shotgun;
		// All three tiers load the same scroll texture.
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Shotgun_Scroll") as Texture2D;
			break;
		case SpellTier.TIER_II:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Shotgun_Scroll") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Shotgun_Scroll") as Texture2D;
			break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("The best course of action for those who can't aim is to not even bother.");
	}

	public override string GetSpellDescription()
	{
		// Every tier and the fallback give the same text; with 5 it reads "Fires a cone of 5
		// projectiles".
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("Fires a cone of ") + m_numProjectiles + Localize.String(" projectiles");
		case SpellTier.TIER_II:
			return Localize.String("Fires a cone of ") + m_numProjectiles + Localize.String(" projectiles");
		case SpellTier.TIER_III:
			return Localize.String("Fires a cone of ") + m_numProjectiles + Localize.String(" projectiles");
		}
		return Localize.String("Fires a cone of ") + m_numProjectiles + Localize.String(" projectiles");
	}

	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("Lesser Barrage");
		case SpellTier.TIER_II:
			return Localize.String("Barrage");
		case SpellTier.TIER_III:
			return Localize.String("Greater Barrage");
		}
		return Localize.String("Spell: Spread X");
	}

	public override Texture2D GetSpellIcon()
	{
		// Each tier loads its own portrait, once per instance; an unlisted tier leaves it null.
		if(m_spellIcon==null)
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_spellIcon = Resources.Load("SpellIcons/Shotgun_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_II:
			m_spellIcon = Resources.Load("SpellIcons/Shotgun2_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_spellIcon = Resources.Load("SpellIcons/Shotgun3_Portrait") as Texture2D;
			break;
		}
		return m_spellIcon;
	}

	// Accessors
	public float OffsetAngle
	{
		get{return m_offsetAngle;}
	}
}
