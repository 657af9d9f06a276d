using UnityEngine;

/// <summary>
/// Hachiman's Aspect - weapons and spells may impart buffs
/// </summary>
public class AspectOfHachiman : Aspect
{
	private static Texture2D s_aspectIcon = null;

	private float	m_playerDodgeAttackChance;
	
	private float	m_weaponChanceForBuff;
	private float	m_weaponBuffTime;


	/// <summary>
	/// Create Hachiman aspect
	/// </summary>
	public AspectOfHachiman()
	{
		m_type = AspectType.ASPECT_Hachiman;
		if ( s_aspectIcon != null )
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_hachiman" ) as Texture2D;
			s_aspectIcon = m_icon;
		}

		m_playerDodgeAttackChance	= 0.33f;

		m_weaponChanceForBuff		= 0.1f;
		m_weaponBuffTime			= 6.0f;
	}


	//
	// Player
	//
	/// <summary>
	/// Chance to dodge attacks
	/// </summary>
	public override bool DodgeAttack()
	{
		// Rolls once per incoming attack at about a one-in-three chance; true tells the caller to
		// ignore the attack.
		if ( Random.Range( 0.0f, 1.0f ) <= m_playerDodgeAttackChance )
		{
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_HachimanDodge );
			return true;
		}
		return false;
	}


	/// <summary>
	/// Chance to apply buffs on weapon success
	/// </summary>
	/// <param name="a_hitCharacter">Who was hit</param>
	/// <param name="a_owner">Who did the hitting</param>
	/// <param name="a_damage">How much damage was dealt</param>
	public override void WeaponHit( Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage )
	{
		// The buffs cross over: melee hits grant the spell buff, and spell hits grant the melee
		// buff below.
		if ( a_owner != null &&
			 a_hitCharacter != null &&
			 FactionManager.IsEnemy( a_owner, a_hitCharacter ) &&
			 Random.Range( 0.0f, 1.0f ) <= m_weaponChanceForBuff + GetHitChanceIncrease( a_owner ) )
		{
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_HachimanSpellUp );
			a_owner.GiveHachimanSpellBuffEffect( m_weaponBuffTime );
		}
	}

	/// <summary>
	/// Chance to apply buffs on spell success
	/// </summary>
	/// <param name="a_spell">How we hit something</param>
	/// <param name="a_hitObject">who did the hitting via a_spell.m_caster</param>
	public override void SpellHit( SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection )
	{
		if ( a_hitObject != null )
		{
			Character hitCharacter = a_hitObject.GetComponent< Character >();
			if ( hitCharacter != null &&
				 a_spell != null &&
				 a_spell.Caster != null && 
				 FactionManager.IsEnemy( a_spell.Caster, hitCharacter ) &&
				 Random.Range( 0.0f, 1.0f ) <= m_weaponChanceForBuff + GetHitChanceIncrease( a_spell.Caster ) )
			{
				SoundManager.PlayOneShotAudioClip( SoundType.SOUND_HachimanMeleeUp );
				a_spell.Caster.GiveHachimanWeaponBuffEffect( m_weaponBuffTime );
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
		return Localize.String( "Blessing of Hachiman" );
	}

	/// <summary>
	/// Get the weapon info of the aspect
	/// </summary>
	/// <returns>weapon info string</returns>
	public override string GetAspectWeaponInfo()
	{
		return Localize.String( "Attacks may temporarily double spell damage" );
	}

	/// <summary>
	/// Get the spell info of the aspect
	/// </summary>
	/// <returns>spell info string</returns>
	public override string GetAspectSpellInfo()
	{	
		return Localize.String( "Spells may temporarily double melee damage" );
	}

	/// <summary>
	/// Get the player info of the aspect
	/// </summary>
	/// <returns>player info string</returns>
	public override string GetAspectPlayerInfo()
	{
		return Localize.String( "Grants a chance to dodge attacks" );
	}

	/// <summary>
	/// Get the flavor info of the aspect
	/// </summary>
	/// <returns>flavor info string</returns>
	public override string GetAspectFlavorInfo()
	{
		return Localize.String( "\"I have no parents; I make the heavens and the earth my parents. I have no sword; I make absence of mind my sword.\"" );
	}


	/// <summary>
	/// Get the aspect's icon
	/// </summary>
	/// <returns></returns>
	public static Texture2D GetAspectIcon()
	{
		if ( s_aspectIcon == null )
		{
			s_aspectIcon = Resources.Load( "AspectIcons/aspect_hachiman" ) as Texture2D;
		}

		return s_aspectIcon;
	}
}
