using UnityEngine;

/// <summary>
/// Carries only the spell type and its sine settings, set in the inspector.
/// </summary>
public class Spell_FlySpitSine : Spell {
	
	// Set these values in unity inspector
	public float m_sinePeriod;
	public float m_sineAmplitude;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		// Set after base.Awake so the type chosen here is kept.
		m_spellType = Spell.SpellType.SPELL_FlySpitSine;
	}
}
