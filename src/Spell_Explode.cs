using UnityEngine;

/// <summary>
/// Spawns m_numSpawnedProjectiles copies of m_spawnedProjectilePrefab on impact, both set in the
/// inspector.
/// </summary>
public class Spell_Explode : Spell {
	
	//Set these values in unity inspector
	public int m_numSpawnedProjectiles;
	public GameObject m_spawnedProjectilePrefab;
	
	// This function is called when a scroll is created from it's projectile
	// That's how we get information to a Spell once it's a pickup. Let's get
	// its information about what kind of spell it is so when it's fired off we
	// know what kind of projectile to spawn.
	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Explode;
	}
	
	public override string GetSpellDescription()
	{
		// The count is joined to the text before localizing, so each count makes a separate lookup
		// key.
		return Localize.String("Fires a projectile that explodes into  " + m_numSpawnedProjectiles + " bullets on impact");
	}

	public override string GetSpellName()
	{
		return Localize.String("Spell: Exploder") ;
	}
	
	// Accessors
	public GameObject SpawnedProjectilePrefab
	{
		get{return m_spawnedProjectilePrefab;}
	}
}
