using UnityEngine;

/// <summary>
/// Gran Bwa's Aspect - Weapons may spawn a particle that damages over time, 
/// spells may spawn a particle that damages over time and roots enemies
/// increases the max health of a player
/// </summary>
public class AspectOfGranBwa : Aspect
{
	private static Texture2D s_aspectIcon = null;

	private float	m_playerChanceToIncreaseHeartAmount;
	private int		m_playerIncreasedHeartAmount;

	private float	m_weaponChanceToSpawnPatch;
	private float	m_weaponPatchLifetime;
	private float	m_weaponPatchDamageRate;
	private int		m_weaponPatchDamageAmount;

	private float	m_spellChanceToSpawnPatch;
	private float	m_spellRootLifetime;
	private float	m_spellRootDamageRate;
	private int		m_spellRootDamageAmount;


	/// <summary>
	/// Create gran bwa aspect
	/// </summary>
	public AspectOfGranBwa()
	{
		m_type = AspectType.ASPECT_GranBwa;
		if ( s_aspectIcon != null )
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_granBwa" ) as Texture2D;
			s_aspectIcon = m_icon;
		}

		// Roughly half of heart pickups get the bonus; an amount of 1 adds the base once more,
		// doubling it.
		m_playerChanceToIncreaseHeartAmount	= 0.5f;
		m_playerIncreasedHeartAmount		= 1;

		// Base chance per hit; GetHitChanceIncrease for the owner is added on top.
		m_weaponChanceToSpawnPatch	= 0.25f;
		m_weaponPatchLifetime		= 10.0f;
		m_weaponPatchDamageRate		= 0.2f;
		m_weaponPatchDamageAmount	= 20;
		
		m_spellChanceToSpawnPatch	= 0.25f;
		m_spellRootLifetime			= 5.0f;
		m_spellRootDamageRate		= 0.2f;
		m_spellRootDamageAmount		= 10;
	}


	//
	// Health
	//
	/// <summary>
	/// Chance to double the amount of health obtained
	/// </summary>
	public override bool OnHealthPickup( Vector3 a_position, int a_baseAmount, ref int a_total )
	{
		// Random.Range on floats includes both ends, so a chance of 1.0 always passes and 0.0
		// still passes on an exact 0 roll.
		if ( Random.Range( 0.0f, 1.0f ) <= m_playerChanceToIncreaseHeartAmount )
		{
			// Adds to the running total rather than replacing it, so other aspects' bonuses for
			// the same pickup stack.
			a_total += ( a_baseAmount * m_playerIncreasedHeartAmount );

			ParticleManager.SpawnGranBwaHealthBoost( a_position );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_GranBwaBody );
			return true;
		}
		return false;
	}

	//
	// Weapon
	//
	/// <summary>
	/// Spawn a damage over time particle, weapon version
	/// </summary>
	/// <param name="a_hitCharacter">Who was hit</param>
	/// <param name="a_owner">Who did the hitting</param>
	/// <param name="a_damage">How much damage was dealt</param>
	public override void WeaponHit( Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage )
	{
		if ( a_hitCharacter != null &&
			 a_owner != null &&
			 FactionManager.IsEnemy( a_owner, a_hitCharacter ) &&
			 Random.Range( 0.0f, 1.0f ) <= m_weaponChanceToSpawnPatch + GetHitChanceIncrease( a_owner )	)
		{
			GranBwaWeapon weaponParticle = ParticleManager.SpawnGranBwaWeapon( a_hitCharacter.AilmentParticleSpawnPoint.position ).GetComponent< GranBwaWeapon >();
			// Damage is rounded up after scaling: 20 with a 1.1 increase gives 22, and with 1.5
			// gives 30.
			weaponParticle.Initialize( a_owner, m_weaponPatchLifetime, m_weaponPatchDamageRate, Mathf.CeilToInt( m_weaponPatchDamageAmount * GetDamageIncrease( a_owner ) ) );
		}
	}


	//
	// Spell
	//
	/// <summary>
	/// Spawn a damage over time and root particle, spell version
	/// </summary>
	/// <param name="a_spell">How we hit something</param>
	/// <param name="a_hitObject">who did the hitting via a_spell.m_caster</param>
	public override void SpellHit( SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection )
	{
		if ( a_hitObject != null )
		{
			Character hitCharacter = a_hitObject.GetComponent< Character >();
			// Bosses cannot be rooted, so spell hits on them never spawn the patch.
			if ( hitCharacter != null && 
				 !hitCharacter.IsBoss &&
				 a_spell != null &&
				 a_spell.Caster != null && 
				 FactionManager.IsEnemy( a_spell.Caster, hitCharacter ) &&
				 Random.Range( 0.0f, 1.0f ) <= m_spellChanceToSpawnPatch + GetHitChanceIncrease( a_spell.Caster ) )
			{
				// The spell particle spawns 3.5 units above the ailment point so it falls onto the
				// target.
				GranBwaSpell spellParticle = ParticleManager.SpawnGranBwaSpell( hitCharacter.AilmentParticleSpawnPoint.position + Vector3.up * 3.5f ).GetComponent< GranBwaSpell >();
				spellParticle.Initialize( a_spell.Caster, hitCharacter, m_spellRootLifetime, m_spellRootDamageRate, Mathf.CeilToInt( m_spellRootDamageAmount * GetDamageIncrease( a_spell.Caster ) ) );
			}
		}
	}


	//
	// Tooltips
	//

	/// <summary>
	/// Get the name info of the aspect
	/// </summary>
	/// <returns>Name string</returns>
	public override string GetAspectNameInfo()
	{
		return Localize.String( "Blessing of Gran Bwa" );
	}

	/// <summary>
	/// Get the weapon info of the aspect
	/// </summary>
	/// <returns>weapon info string</returns>
	public override string GetAspectWeaponInfo()
	{
		return Localize.String( "Attacks may summon a whirlwind of leaves" );
	}

	/// <summary>
	/// Get the spell info of the aspect
	/// </summary>
	/// <returns>spell info string</returns>
	public override string GetAspectSpellInfo()
	{	
		return Localize.String( "Spells may immobilize foes in a torrent of leaves" );
	}

	/// <summary>
	/// Get the player info of the aspect
	/// </summary>
	/// <returns>player info string</returns>
	public override string GetAspectPlayerInfo()
	{
		return Localize.String( "Chance to double the value of hearts" );
	}

	/// <summary>
	/// Get the flavor info of the aspect
	/// </summary>
	/// <returns>flavor info string</returns>
	public override string GetAspectFlavorInfo()
	{
		return Localize.String( "\"Gran Bwa be my guide as I spring forth from the earth and journey into the darkness.\"" );
	}


	/// <summary>
	/// Get the aspect's icon
	/// </summary>
	/// <returns></returns>
	public static Texture2D GetAspectIcon()
	{
		if ( s_aspectIcon == null )
		{
			s_aspectIcon = Resources.Load( "AspectIcons/aspect_granBwa" ) as Texture2D;
		}

		return s_aspectIcon;
	}
}
