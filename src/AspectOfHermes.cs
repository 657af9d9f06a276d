using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Hermes Aspect -> weapons may also strike distant foes, spells may launch, 
/// and the player gets an additional dash
/// </summary>
public class AspectOfHermes : Aspect
{
	private static Texture2D s_aspectIcon = null;

	private int		m_playerDashNumIncrease;

	private float	m_weaponChanceForPhantomAttack;
	private float	m_weaponPhantomAttackRange;

	private float	m_spellChanceToLaunch;


	/// <summary>
	/// Create the aspect
	/// </summary>
	public AspectOfHermes()
	{
		m_type = AspectType.ASPECT_Hermes;
		if ( s_aspectIcon != null )
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_hermes" ) as Texture2D;
			s_aspectIcon = m_icon;
		}

		// Returned by IncreaseDashes, so each Hermes aspect adds this many dashes.
		m_playerDashNumIncrease = 1;

		m_weaponChanceForPhantomAttack	= 0.33f;
		m_weaponPhantomAttackRange		= 50.0f;

		// At 1.0 the inclusive Random.Range roll always passes, so Launches always returns true.
		m_spellChanceToLaunch			= 1.0f;
	}
		

	 /// <summary>
	/// Chance to do bonus melee hits
	/// </summary>
	/// <param name="a_hitCharacter">Who was hit</param>
	/// <param name="a_owner">Who did the hitting</param>
	/// <param name="a_damage">How much damage was dealt</param>
	public override void WeaponHit( Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage )
	{
		// Phantom strikes need a Player owner, because the code uses its controller bounds and
		// MeleeDamage.
		if ( a_hitCharacter != null && 
			 a_owner != null && 
			 a_owner is Player &&
			 FactionManager.IsEnemy( a_owner, a_hitCharacter ) &&
			 Random.Range( 0.0f, 1.0f ) <= m_weaponChanceForPhantomAttack + GetHitChanceIncrease( a_owner ) )
		{
			Player characterAsPlayer = a_owner as Player;

			Vector3 center						= characterAsPlayer.CharacterMovement.Controller.bounds.center;
			// Radius is in world units around the player's controller center.
			Collider[] collidersWithinRange		= Physics.OverlapSphere( center, m_weaponPhantomAttackRange );
			
			if ( collidersWithinRange.Length > 0 )
			{
				// grab all the characters within range
				List< Character > ListOfEnemiesWithinRange	= new List< Character >();
				foreach ( Collider collider in collidersWithinRange )
				{
					Character enemy	= collider.GetComponent< Character >();
					// The enemy just hit is left out, so the phantom strike always lands on a
					// different foe.
					if ( enemy != null && enemy != a_hitCharacter && FactionManager.IsEnemy( a_owner, enemy ) )
					{
						ListOfEnemiesWithinRange.Add( enemy );
					}
				}
				// randomly pick one to strike
				if ( ListOfEnemiesWithinRange.Count > 0 )
				{
					// An integer Random.Range excludes its upper bound, so the index is always
					// valid.
					Character randomTarget = ListOfEnemiesWithinRange[ Random.Range( 0, ListOfEnemiesWithinRange.Count ) ];

					characterAsPlayer.MeleeDamage( randomTarget, 0, 1 );
					// The visual and sound play only when the target has a controller to position
					// them on; the damage is dealt regardless.
					if ( randomTarget.CharacterMovement != null && randomTarget.CharacterMovement.Controller != null )
					{
						ParticleManager.SpawnHermesWeapon( randomTarget.CharacterMovement.Controller.bounds.center + Vector3.left * 5.0f );
						SoundManager.PlayOneShotAudioClip( SoundType.SOUND_HermesSword );
					}
				}

				ListOfEnemiesWithinRange.Clear();
				ListOfEnemiesWithinRange = null;
			}
		}
	}

	
	//
	// Spell
	//

	/// <summary>
	/// Show Wings on the spell projectile
	/// </summary>
	/// <param name="_spellProjectider"></param>
	public override void SpellCast( SpellMovement a_spellProjectle )
	{
		if ( a_spellProjectle != null )
		{
			ParticleManager.SpawnHermesWings( a_spellProjectle.gameObject, a_spellProjectle );
		}
	}

	/// <summary>
	/// Chance to launch a stagger enemy
	/// </summary>
	/// <returns></returns>
	public override bool Launches()
	{
		if ( Random.Range( 0.0f, 1.0f ) <= m_spellChanceToLaunch )
		{
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_HermesLaunch );
			return true;
		}
		return false;
	}


	//
	// Player
	//

	/// <summary>
	/// Extra dash throughout the game
	/// </summary>
	/// <returns></returns>
	public override int IncreaseDashes()
	{
		return m_playerDashNumIncrease;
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
		return Localize.String( "Blessing of Hermes" );
	}

	/// <summary>
	/// Get the weapon info of the aspect
	/// </summary>
	/// <returns>weapon info string</returns>
	public override string GetAspectWeaponInfo()
	{
		return Localize.String( "Attacks may also strike distant foes" );
	}

	/// <summary>
	/// Get the spell info of the aspect
	/// </summary>
	/// <returns>spell info string</returns>
	public override string GetAspectSpellInfo()
	{	
		return Localize.String( "Spells launch staggered enemies" );
	}

	/// <summary>
	/// Get the player info of the aspect
	/// </summary>
	/// <returns>player info string</returns>
	public override string GetAspectPlayerInfo()
	{
		return Localize.String( "Bestows an additional dash while airborne" );
	}

	/// <summary>
	/// Get the flavor info of the aspect
	/// </summary>
	/// <returns>flavor info string</returns>
	public override string GetAspectFlavorInfo()
	{
		return Localize.String( "\"I sing of Hermes, luck-bringing messenger of the deathless gods!\"" );
	}


	/// <summary>
	/// Get the aspect's icon
	/// </summary>
	/// <returns></returns>
	public static Texture2D GetAspectIcon()
	{
		if ( s_aspectIcon == null )
		{
			s_aspectIcon = Resources.Load( "AspectIcons/aspect_hermes" ) as Texture2D;
		}

		return s_aspectIcon;
	}
}
