using UnityEngine;

/// <summary>
/// Only sets the spell type.
/// </summary>
public class Spell_GruntMage : Spell {

	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_GruntMage;
	}
}
