using UnityEngine;

/// <summary>
/// Kali's Aspect - creates a phantom weapon behind the player for extra damage, grants bonus spell casts in the opposite direction, and auto revive from death
/// </summary>
public class AspectOfKali : Aspect
{
	private static Texture2D s_aspectIcon = null;

	public static Texture2D m_weaponTextureRight	= null;
	public static Texture2D m_weaponTextureLeft		= null;
	/// <summary>
	/// Static and shared by every Kali instance, so one saved life per pass covers all equipped
	/// copies until ResetPlayer clears it.
	/// </summary>
	private static bool s_savedLifeThisPass			= false;


	/// <summary>
	/// Create Kali aspect
	/// </summary>
	public AspectOfKali()
	{
		m_type = AspectType.ASPECT_Kali;
		if ( s_aspectIcon != null )
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_kali" ) as Texture2D;
			s_aspectIcon = m_icon;
		}

		if ( m_weaponTextureLeft == null )
		{
			m_weaponTextureLeft = Resources.Load( "Particle/Textures/Kali/Kali_SwipeFlipped" ) as Texture2D;
		}

		if ( m_weaponTextureRight == null )
		{
			m_weaponTextureRight = Resources.Load( "Particle/Textures/Kali/Kali_Swipe" ) as Texture2D;
		}
	}

	/// <summary>
	/// Reset the save behavior (only trigger once during one sequence through the stage (Even during editor play throughs)
	/// </summary>
	public override void ResetPlayer()
	{
		s_savedLifeThisPass = false;
	}

	public override void PlayerHit( Character a_hitCharacter )
	{
		// Runs after damage is applied and fires only when health has dropped to zero or below.
		if ( a_hitCharacter != null && a_hitCharacter.CurrentHealth <= 0 && !s_savedLifeThisPass )
		{
			s_savedLifeThisPass = true;
			
			// Restores a fixed 300 health rather than a share of the maximum.
			a_hitCharacter.CurrentHealth = Mathf.RoundToInt( 300.0f );
			ParticleManager.SpawnKaliAvoidDeathParticle( a_hitCharacter.AilmentParticleSpawnPoint.position + Vector3.up * 9.0f );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_KaliBody );
			// The aspect removes itself after saving a life, so it is used up.
			a_hitCharacter.UnequipPlayerAspect( this );
		}
	}


	//
	// Weapon
	//

	/// <summary>
	/// Spawn an effect weapon behind the player's current position and swing it in reverse
	/// </summary>
	/// <param name="_character"></param>
	public override void WeaponSwung( Character a_character )
	{
		if ( a_character != null && a_character is Player )
		{
			// start player melee 
			Player.SwingMeleeParam meleeData;
			meleeData = new Player.SwingMeleeParam();

			// Air and ground combos use separate state sets and coroutines. A state outside the
			// listed five keeps the default swingNum of 0.
			if ( a_character.StateMachine.IsAirAttacking )
			{
				switch( a_character.StateMachine.CurrentState )
				{
					case CharacterStateMachine.CharacterState.STATE_MeleeAirComboOne:
					{
						meleeData.swingNum = 0;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeAirComboTwo:
					{
						meleeData.swingNum = 1;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeAirComboThree:
					{
						meleeData.swingNum = 2;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeAirComboFour:
					{
						meleeData.swingNum = 3;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeAirComboFive:
					{
						meleeData.swingNum = 4;
					}
					break;
				}

				// reverse
				meleeData.swingForward		= -1;
				meleeData.swungFromPlayer	= false;

				( a_character as Player ).StartCoroutine( "SwingAirMelee", meleeData );
			}
			else
			{
				switch( a_character.StateMachine.CurrentState )
				{
					case CharacterStateMachine.CharacterState.STATE_MeleeComboOne:
					{
						meleeData.swingNum = 0;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeComboTwo:
					{
						meleeData.swingNum = 1;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeComboThree:
					{
						meleeData.swingNum = 2;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeComboFour:
					{
						meleeData.swingNum = 3;
					}
					break;
					case CharacterStateMachine.CharacterState.STATE_MeleeComboFive:
					{
						meleeData.swingNum = 4;
					}
					break;
				}

				// reverse
				meleeData.swingForward		= -1;
				meleeData.swungFromPlayer	= false;
				
				( a_character as Player ).StartCoroutine( "SwingMelee", meleeData );
			}

			// particle
			if ( a_character.Forward == Character.ForwardDirection.FORWARD_Right )
			{
				ParticleManager.SpawnKaliWeaponLeft( a_character.CharacterMovement.Controller.bounds.center +
													 Vector3.left * 1.8f + Vector3.up * 3.0f,
													 a_character.transform );
			}
			else
			{
				ParticleManager.SpawnKaliWeaponRight( a_character.CharacterMovement.Controller.bounds.center +
													  Vector3.right * 1.8f + Vector3.up * 3.0f,
													  a_character.transform );
			}
		}
	}


	//
	// Spell
	//
	
	/// <summary>
	/// Mirrors the direction of any character's spell
	/// </summary>
	/// <returns>is it mirrored</returns>
	public override bool MirrorSpell()
	{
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
		return Localize.String( "Blessing of Kali" );
	}

	/// <summary>
	/// Get the weapon info of the aspect
	/// </summary>
	/// <returns>weapon info string</returns>
	public override string GetAspectWeaponInfo()
	{
		return Localize.String( "Grants a phantom limb, striking foes behind you" );
	}

	/// <summary>
	/// Get the spell info of the aspect
	/// </summary>
	/// <returns>spell info string</returns>
	public override string GetAspectSpellInfo()
	{	
		return Localize.String( "Grants bonus spellcasts in the opposite direction" );
	}

	/// <summary>
	/// Get the player info of the aspect
	/// </summary>
	/// <returns>player info string</returns>
	public override string GetAspectPlayerInfo()
	{
		return Localize.String( "Kali will prevent a single death" );
	}

	/// <summary>
	/// Get the flavor info of the aspect
	/// </summary>
	/// <returns>flavor info string</returns>
	public override string GetAspectFlavorInfo()
	{
		return Localize.String( "\"At the dissolution of things, it is Kali who will devour all.\"" );
	}


	/// <summary>
	/// Get the aspect's icon
	/// </summary>
	/// <returns></returns>
	public static Texture2D GetAspectIcon()
	{
		if ( s_aspectIcon == null )
		{
			s_aspectIcon = Resources.Load( "AspectIcons/aspect_kali" ) as Texture2D;
		}

		return s_aspectIcon;
	}
}
