using UnityEngine;

/// <summary>
/// Boss spell; SpawnObject and the bounce count are set in the inspector.
/// </summary>
public class Spell_SpawnBounce : Spell {
	public GameObject SpawnObject;
	// Set these values in unity inspector
	public int m_bounces = 3;
    
    // This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_SpawnBounce;
	}
    
    /// <summary>
    /// Same placeholder text as Spell_Bounce.
    /// </summary>
    public override string GetSpellDescription()
	{
		return Localize.String("This is a bouncey spell for boss use, fill this in if players can get it");
	}

	public override string GetSpellName()
	{
		return Localize.String("SpawnBounce");
	}

	/// <summary>
	/// Empty on purpose so that no impact particle appears on hit.
	/// </summary>
	public override void SpawnHitParticle( Vector3 a_position, Player a_player, Vector3 a_hitDir )
	{
	}
}
