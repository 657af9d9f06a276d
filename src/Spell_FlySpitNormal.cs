using UnityEngine;

/// <summary>
/// An enemy spell that reuses the bullet scroll texture and portraits.
/// </summary>
public class Spell_FlySpitNormal : Spell {
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_FlySpitNormal;
		// Tier III has no case and keeps the base material.
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Bullet_Scroll") as Texture2D;
			break;
		case SpellTier.TIER_II:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Bullet_Scroll") as Texture2D;
			break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("One of the first spells the magically inclined learn. Simple, elegant, deadly.");
	}

	public override string GetSpellDescription()
	{
		// Every tier returns the same text.
		switch(m_tier)
		{
		case SpellTier.TIER_I:
            return Localize.String("This is fly spit. You shouldn't have it.");
		case SpellTier.TIER_II:
            return Localize.String("This is fly spit. You shouldn't have it.");
		case SpellTier.TIER_III:
            return Localize.String("This is fly spit. You shouldn't have it.");
		}
        return Localize.String("This is fly spit. You shouldn't have it.");
	}

	public override string GetSpellName()
	{
		// Every tier returns the same name.
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("Fly spit");
		case SpellTier.TIER_II:
			return Localize.String("Fly spit");
		case SpellTier.TIER_III:
			return Localize.String("Fly spit");
		}
		return Localize.String("Fly spit");
	}

	public override Texture2D GetSpellIcon()
	{
		// Tier III has no case, so its icon stays null.
		if(m_spellIcon==null)
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_spellIcon = Resources.Load("SpellIcons/Bullet_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_II:
			m_spellIcon = Resources.Load("SpellIcons/bullet2_Portrait") as Texture2D;
			break;
		}
		return m_spellIcon;
	}
}
