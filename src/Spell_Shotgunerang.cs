using UnityEngine;

public class Spell_Shotgunerang : Spell {
	// Set these values in unity inspector
	public float m_boomerangTime = 0.5f;
	public int m_boomerangTurns = 1;
	public float m_offsetAngle = 10f;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Shotgunerang;
		// Tier II and tier III use different scroll textures.
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Shotgunerang_Scroll") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_ShotgunerangT3_Scroll") as Texture2D;
			break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("Being a mage is quite similar to being a juggler. Nowhere is this more apparent than in the casting of a chakram barrage.");
	}

	public override string GetSpellDescription()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			// Tier II uses the singular "time"; tier III and the fallback use "times".
			return Localize.String("Fires a cone of ") + m_numProjectiles + Localize.String(" projectiles that change direction ") + m_boomerangTurns + Localize.String(" time");
		case SpellTier.TIER_III:
			return Localize.String("Fires a cone of ") + m_numProjectiles + Localize.String(" projectiles that change direction ") + m_boomerangTurns + Localize.String(" times");
		}
		return Localize.String("Fires a cone of ") + m_numProjectiles + Localize.String(" projectiles that change direction ") + m_boomerangTurns + Localize.String(" times");
	}

	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			return Localize.String("Chakram Barrage");
		case SpellTier.TIER_III:
			return Localize.String("Greater Chakram Barrage");
		}
		return Localize.String("Spell: Spread-Boomerang X");
	}

	public override Texture2D GetSpellIcon()
	{
		if(m_spellIcon==null)
		switch(m_tier)
		{
		case SpellTier.TIER_II:
			m_spellIcon = Resources.Load("SpellIcons/Shotgunerang_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_III:
			m_spellIcon = Resources.Load("SpellIcons/ShotgunerangT3_Portrait") as Texture2D;
			break;
		}
		return m_spellIcon;
	}

	// Accessors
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
	public float OffsetAngle
	{
		get{return m_offsetAngle;}
	}
}
