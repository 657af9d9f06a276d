using UnityEngine;

/// <summary>
/// Fire pillar spell with a static icon cache shared by all instances.
/// </summary>
public class Spell_Spawner : Spell {
	
	private static Texture2D s_spellIcon = null;

	public GameObject SpawnObject;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Spawner;
		// The scroll texture is loaded from the FirePillar asset, not from an asset named after
		// the class.
		m_material.SetTexture("_MainTex", Resources.Load("SpellIcons/ScrollTextures/RANGE_FirePillar_Scroll") as Texture2D );
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String(" \"A bit of alchemy never hurt anyone\" isn't that something people generally say.");
	}

	public override string GetSpellDescription()
	{
		return Localize.String("Summons a column of flame from the impact point that damages enemies as they pass through.");
	}

	public override string GetSpellName()
	{
		return Localize.String("Pillar of Flame");
	}

	public override Texture2D GetSpellIcon()
	{
		// Loads the portrait once per instance.
		if(m_spellIcon == null)
			m_spellIcon = Resources.Load("SpellIcons/FirePillar_Portrait") as Texture2D;
		
		return m_spellIcon;
	}

	/// <summary>
	/// Static counterpart of GetSpellIcon for callers that have no instance.
	/// </summary>
	public static Texture2D GetIcon()
	{
		if(s_spellIcon == null)
			s_spellIcon = Resources.Load("SpellIcons/FirePillar_Portrait") as Texture2D;
		
		return s_spellIcon;
	}
}
