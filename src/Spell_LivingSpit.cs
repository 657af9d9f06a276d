using UnityEngine;

/// <summary>
/// Single-tier spell; SpawnObject is set in the inspector.
/// </summary>
public class Spell_LivingSpit : Spell {
	
	/// <summary>
	/// Shared across instances for the static GetIcon.
	/// </summary>
	private static Texture2D s_spellIcon = null;

	public GameObject SpawnObject;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_LivingSpit;
		// The same scroll texture is used whatever the tier.
		m_material.SetTexture("_MainTex", Resources.Load("SpellIcons/ScrollTextures/RANGE_LivingSpit_Scroll") as Texture2D );
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("For a giant, acid-dripping, flesh-eating worm, The Maw wasn't that bad of a guy.");
	}

	public override string GetSpellDescription()
	{
		return Localize.String("Summons an animate spitball to damage enemies.");
	}

	public override string GetSpellName()
	{
		return Localize.String("Living Spit");
	}

	public override Texture2D GetSpellIcon()
	{
		// Loads the portrait once per instance.
		if(m_spellIcon == null)
			m_spellIcon = Resources.Load("SpellIcons/LivingSpit_Portrait") as Texture2D;
		
		return m_spellIcon;
	}

	/// <summary>
	/// Static accessor for callers that have no LivingSpit instance.
	/// </summary>
	public static Texture2D GetIcon()
	{
		if(s_spellIcon == null)
			s_spellIcon = Resources.Load("SpellIcons/LivingSpit_Portrait") as Texture2D;
		
		return s_spellIcon;
	}
}
