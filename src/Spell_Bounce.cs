using UnityEngine;

/// <summary>
/// A boss spell; it has no scroll texture or icon of its own.
/// </summary>
public class Spell_Bounce : Spell {
	
	/// <summary>
	/// Number of bounces, set in the inspector.
	/// </summary>
	public int m_bounces = 4;
    
    // This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Bounce;
	}
    
    public override string GetSpellDescription()
	{
		return Localize.String("This is a bouncey spell for boss use, fill this in if players can get it");
	}

	public override string GetSpellName()
	{
		return Localize.String("Bounce");
	}

	/// <summary>
	/// Replaces the base hit effect with the turret bounce impact, ignoring the player and hit
	/// direction.
	/// </summary>
	public override void SpawnHitParticle( Vector3 a_position, Player a_player, Vector3 a_hitDir )
	{
		ParticleManager.SpawnTurretBounceSpellImpact( a_position );
	}
}
