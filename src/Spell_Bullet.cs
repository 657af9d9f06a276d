using UnityEngine;

public class Spell_Bullet : Spell {
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Bullet;
		// Both tiers load the same scroll texture, so a per-tier look means changing one case
		// only.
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
		// Every tier and the fallback return the same text.
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("A simple quick moving spell");
		case SpellTier.TIER_II:
			return Localize.String("A simple quick moving spell");
		case SpellTier.TIER_III:
			return Localize.String("A simple quick moving spell");
		}
		return Localize.String("A simple quick moving spell");
	}

	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("Soul Shard");
		case SpellTier.TIER_II:
			return Localize.String("Greater Soul Shard");
		}
		// Placeholder name for tier III or any unlisted tier.
		return Localize.String("Spell: Shards X");
	}

	public override Texture2D GetSpellIcon()
	{
		// Tier III has no case, so its icon stays null and is looked up again on each call.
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
