using UnityEngine;

/// <summary>
/// Itzli's Aspect - spells pierce through enemies, weapons may inflict stun on success, immunity to spikes
/// </summary>
public class AspectOfItzli : Aspect
{
	private static Texture2D s_aspectIcon = null;

	private float	m_weaponHitStunChance;
	private float	m_weaponHitStunTime;


	/// <summary>
	/// Create itzli aspect
	/// </summary>
	public AspectOfItzli()
	{
		m_type = AspectType.ASPECT_Itzli;
		// Only Itzli sets an element type here; the other aspects keep the base value.
		m_elementType = AspectElementType.ELEMENT_Earth;
		if ( s_aspectIcon != null )
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_itzli" ) as Texture2D;
			s_aspectIcon = m_icon;
		}

		m_weaponHitStunChance	= 0.2f;
		m_weaponHitStunTime		= 3.0f;
	}


	//
	// Spell
	//
	
	/// <summary>
	/// Add a silhoutte trail to the spell
	/// </summary>
	/// <param name="_spellProjectile">the spell</param>
	public override void SpellCast( SpellMovement a_spellProjectle )
	{
		if ( a_spellProjectle != null )
		{
			ParticleManager.SpawnItzliTrail( a_spellProjectle.gameObject );
		}
	}

	/// <summary>
	/// Spells pierce through enemies
	/// </summary>
	/// <returns></returns>
	public override bool Pierces()
	{
		// Always true: every spell cast with this aspect equipped passes through enemies.
		return true;
	}


	//
	// Weapon
	//

	/// <summary>
	/// On a successful hit, chance to cause stun
	/// </summary>
	/// <param name="a_hitCharacter">Who was hit</param>
	/// <param name="a_owner">Who did the hitting</param>
	/// <param name="a_damage">How much damage was dealt</param>
	public override void WeaponHit( Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage )
	{
		if ( a_owner != null &&
			 a_hitCharacter != null &&
			 !a_hitCharacter.IsBoss &&
			 FactionManager.IsEnemy( a_owner, a_hitCharacter ) &&
			 Random.Range( 0.0f, 1.0f ) <= m_weaponHitStunChance + GetHitChanceIncrease( a_owner ) )
		{
			// Stuns for m_weaponHitStunTime seconds.
			a_hitCharacter.GiveStunEffect( m_weaponHitStunTime, true );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_ItzliSword );
		}
	}


	//
	// Player
	//
	
	/// <summary>
	/// Spikes do not damage player
	/// </summary>
	/// <returns></returns>
	public override bool ImmuneToSpikes()
	{
		// Unconditional, so spikes never harm the holder.
		return true;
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
		return Localize.String( "Blessing of Itzli" );
	}

	/// <summary>
	/// Get the weapon info of the aspect
	/// </summary>
	/// <returns>weapon info string</returns>
	public override string GetAspectWeaponInfo()
	{
		return Localize.String( "Attacks may petrify foes" );
	}

	/// <summary>
	/// Get the spell info of the aspect
	/// </summary>
	/// <returns>spell info string</returns>
	public override string GetAspectSpellInfo()
	{	
		return Localize.String( "Spells pierce enemies" );
	}

	/// <summary>
	/// Get the player info of the aspect
	/// </summary>
	/// <returns>player info string</returns>
	public override string GetAspectPlayerInfo()
	{
		return Localize.String( "Bestows invulnerability to spikes" );
	}

	/// <summary>
	/// Get the flavor info of the aspect
	/// </summary>
	/// <returns>flavor info string</returns>
	public override string GetAspectFlavorInfo()
	{
		return Localize.String( "\"Itzli bless the stone, Itzli bless the knife, Itzli pierce this flesh, Itzli take this life.\"" );
	}


	/// <summary>
	/// Get the aspect's icon
	/// </summary>
	/// <returns></returns>
	public static Texture2D GetAspectIcon()
	{
		if ( s_aspectIcon == null )
		{
			s_aspectIcon = Resources.Load( "AspectIcons/aspect_itzli" ) as Texture2D;
		}

		return s_aspectIcon;
	}
}
