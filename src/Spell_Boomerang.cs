using UnityEngine;

public class Spell_Boomerang : Spell {
	
	// Set these values in unity inspector
	public float m_boomerangTime = 0.5f;
	public int m_boomerangTurns = 1;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Boomerang;
		
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_material.SetTexture("_MainTex",  Resources.Load("SpellIcons/ScrollTextures/RANGE_BoomerangT1_Scroll") as Texture2D );
			break;
		case SpellTier.TIER_II:
			m_material.SetTexture("_MainTex",  Resources.Load("SpellIcons/ScrollTextures/RANGE_BoomerangT2_Scroll") as Texture2D );
			break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("\"Hah! It missed me!\" -Famous Last Words");
	}

	public override string GetSpellDescription()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("Fires a spell that changes directions ") + m_boomerangTurns.ToString() + Localize.String(" time");
		case SpellTier.TIER_II:
			return Localize.String("Fires a spell that changes directions ") + m_boomerangTurns.ToString() + Localize.String(" times");
		default:
			return "NO TIER III BOOMERANG";
		}
	}

	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			return Localize.String("Magic Chakram");
		case SpellTier.TIER_II:
			return Localize.String("Greater Magic Chakram");
		}
		return Localize.String("Spell: Boomerang X");
	}

	public override Texture2D GetSpellIcon()
	{
		// The cache check covers the whole switch, so a tier with no case leaves m_spellIcon null
		// and a Resources.Load is tried again on every call.
		if(m_spellIcon==null)
		switch(m_tier)
		{
		case SpellTier.TIER_I:
			m_spellIcon = Resources.Load("SpellIcons/Boomerang_Portrait") as Texture2D;
			break;
		case SpellTier.TIER_II:
			m_spellIcon = Resources.Load("SpellIcons/Boomerang2_Portrait") as Texture2D;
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
	/// Returns the int turn count widened to float.
	/// </summary>
	public float BoomerangTurns
	{
		get{return m_boomerangTurns;}
	}
}
