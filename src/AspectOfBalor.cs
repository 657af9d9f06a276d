using UnityEngine;

/// <summary>
/// Balor's Aspect - spawns a balor shockwave when weapon swings, spells refund some mana when they hit
/// </summary>
public class AspectOfBalor : Aspect
{
	/// <summary>
	/// Seconds each swing-spawned shockwave lives; passed straight to BalorShockwave.Initialize.
	/// </summary>
	private const float PLAYER_SHOCKWAVE_LIFETIME = 0.5f;
	/// <summary>
	/// Fraction of a spell's mana cost returned on an enemy hit, before any per-spell-type scale
	/// below.
	/// </summary>
	private const float SPELL_RECOVER_PERCENTAGE = 0.35f;

	//
	// player-equipped vars
	//

	private static Texture2D s_aspectIcon = null;

	//
	// common vars
	//
	private static GameObject s_shockwave = null;
	private static GameObject s_manaLeach = null;


	/// <summary>
	/// Create the aspect
	/// </summary>
	public AspectOfBalor()
	{
		// Icon, shockwave and leach prefabs are static, so only the first Balor instance loads
		// them from Resources; later instances reuse them.
		m_type = AspectType.ASPECT_Balor;
		if ( s_aspectIcon != null )
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_balor" ) as Texture2D;
			s_aspectIcon = m_icon;
		}

		if ( s_shockwave == null )
		{
			s_shockwave = Resources.Load( "AspectObjects/BalorShockwave" ) as GameObject;
		}

		if ( s_manaLeach == null )
		{
			s_manaLeach = Resources.Load< GameObject >( "AspectObjects/BalorManaLeach" );
		}
	}

	/// <summary>
	/// Spawn a shockwave from the current character's position
	/// </summary>
	/// <param name="_character">same as character holding the weapon</param>
	public override void WeaponSwung( Character a_character )
	{
		if ( a_character != null )
		{
			// The shockwave spawns at the character's transform position with no rotation. The
			// prefab must carry a BalorShockwave component or the next line has nothing to
			// initialize.
			BalorShockwave shockWave	= ( Object.Instantiate( s_shockwave, a_character.transform.position, Quaternion.identity ) as GameObject ).GetComponent< BalorShockwave >();
			shockWave.Initialize( a_character, PLAYER_SHOCKWAVE_LIFETIME );
		}
	}

	/// <summary>
	/// Restart the eye's spell casting in the dash direction
	/// </summary>
	/// <param name="_dashingCharacter"></param>
	/// <param name="_dashDirection"></param>
	public override void OnDash( Character a_dashingCharacter, Character.ForwardDirection a_dashDirection )
	{
		//
		// make sure the dashing character exists and is not null, and only for the players
		//
		if ( a_dashingCharacter != null )
		{
			// Only players have an EyeOfBalor. Stopping the coroutine first keeps a dash from
			// leaving two CastSpell runs going at once.
			if ( a_dashingCharacter is Player )
			{
				(( Player )a_dashingCharacter ).EyeOfBalor.GetComponent< EyeOfBalor >().StopCoroutine( "CastSpell" );
				(( Player )a_dashingCharacter ).EyeOfBalor.GetComponent< EyeOfBalor >().StartCoroutine( "CastSpell", Vector3.left * ( int )a_dashDirection );
			}
		}
	}

	/// <summary>
	/// Spell hit an enemy, spawn a leach that refunds some of the spell's mana to the caster
	/// </summary>
	/// <param name="a_spell"></param>
	public override void SpellHit( SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection )
	{
		if ( a_hitObject != null )
		{
			Character hitCharacter = a_hitObject.GetComponent< Character >();
			if ( hitCharacter != null )
			{
				// Refunds go only to a known caster for hits on an enemy faction, so hits on
				// allies or scenery give no mana.
				if ( a_spell != null && a_spell.Caster != null && FactionManager.IsEnemy( a_spell.Caster, hitCharacter ) )
				{
					SoundManager.PlayOneShotAudioClip( SoundType.SOUND_AstralTearExploding );
					BalorSpellLeach balorLeach = ( Object.Instantiate( s_manaLeach, a_spell.transform.position, Quaternion.identity ) as GameObject ).GetComponent< BalorSpellLeach >();
					// Spell types that throw several projectiles get a smaller share per hit. For
					// a cost of 20: default 20*0.35=7, burst 1.4→1, shotgun 2.1→2, spawned bullet
					// 0.7→1.
					switch ( a_spell.Type )
					{
						case Spell.SpellType.SPELL_Burst:
						case Spell.SpellType.SPELL_Bursterang:
						{
							balorLeach.Initialize( a_spell.Caster, Mathf.RoundToInt( a_spell.Cost * SPELL_RECOVER_PERCENTAGE * 0.2f ) );				
						}
						break;

						case Spell.SpellType.SPELL_Shotgun:
						case Spell.SpellType.SPELL_Shotgunerang:
						{
							balorLeach.Initialize( a_spell.Caster, Mathf.RoundToInt( a_spell.Cost * SPELL_RECOVER_PERCENTAGE * 0.3f ) );				
						}
						break;

						case Spell.SpellType.SPELL_SpawnedBullet:
						{
							balorLeach.Initialize( a_spell.Caster, Mathf.RoundToInt( a_spell.Cost * SPELL_RECOVER_PERCENTAGE * 0.1f ) );				
						}
						break;

						default:
						{
							balorLeach.Initialize( a_spell.Caster, Mathf.RoundToInt( a_spell.Cost * SPELL_RECOVER_PERCENTAGE ) );				
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// When the player has equipped or unequipped it, we must show the particle effect on screen on the first time
	/// </summary>
	/// <param name="_character"></param>
	public override void OnPlayerEquip( Character a_character )
	{
		if ( a_character != null )
		{
			if ( a_character is Player )
			{
				// turn on particle effect
				if ( !(( Player )a_character ).EyeOfBalor.GetComponent< EyeOfBalor >().ActiveFromAspect &&
					 !(( Player )a_character ).EyeOfBalor.GetComponent< EyeOfBalor >().ActiveFromBreath )
				{
					ParticleManager.SpawnSmallPoof( (( Player )a_character ).EyeOfBalor.transform.position );
				}

				(( Player )a_character ).EyeOfBalor.GetComponent< EyeOfBalor >().ActiveFromAspect = true;	
			}
		}
	}
	public override void OnPlayerUnEquip( Character a_character )
	{
		if ( a_character != null )
		{
			if ( a_character is Player )
			{
				// do we have another eye of balor equipped
				int count = 0;
				// Counts every Balor aspect in the slots. If the one being removed still counts
				// here, a total of 1 means no other Balor aspect is left.
				for ( int i = 0; i < a_character.PlayerAspectSlots; ++i )
				{
					if ( a_character.PlayerAspects[ i ] != null )
					{
						if ( a_character.PlayerAspects[ i ] is AspectOfBalor )
						{
							count++;
						}
					}
				}

				// The eye stays on from the aspect while another Balor aspect is still equipped.
				if ( count <= 1 )
				{
					// turn off particle effect
					(( Player )a_character ).EyeOfBalor.GetComponent< EyeOfBalor >().ActiveFromAspect = false;
					// The poof shows only when the eye really turns off, that is, when breath is
					// not also keeping it on.
					if ( !(( Player )a_character ).EyeOfBalor.GetComponent< EyeOfBalor >().ActiveFromAspect &&
						 !(( Player )a_character ).EyeOfBalor.GetComponent< EyeOfBalor >().ActiveFromBreath )
					{
						ParticleManager.SpawnSmallPoof( (( Player )a_character ).EyeOfBalor.transform.position );
					}
				}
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
		return Localize.String( "Blessing of Balor" );
	}

	/// <summary>
	/// Get the weapon info of the aspect
	/// </summary>
	/// <returns>weapon info string</returns>
	public override string GetAspectWeaponInfo()
	{
		return Localize.String( "Attacks cause a shockwave" );
	}

	/// <summary>
	/// Get the spell info of the aspect
	/// </summary>
	/// <returns>spell info string</returns>
	public override string GetAspectSpellInfo()
	{	
		return Localize.String( "Spells refund some mana when they hit" );
	}

	/// <summary>
	/// Get the player info of the aspect
	/// </summary>
	/// <returns>player info string</returns>
	public override string GetAspectPlayerInfo()
	{
		return Localize.String( "You fire spells while dashing" );
	}

	/// <summary>
	/// Get the flavor info of the aspect
	/// </summary>
	/// <returns>flavor info string</returns>
	public override string GetAspectFlavorInfo()
	{
		return Localize.String( "\"The gaze of the evil eye is upon you.\"" );
	}


	/// <summary>
	/// Get the aspect's icon
	/// </summary>
	/// <returns></returns>
	public static Texture2D GetAspectIcon()
	{
		if ( s_aspectIcon == null )
		{
			s_aspectIcon = Resources.Load( "AspectIcons/aspect_balor" ) as Texture2D;
		}

		return s_aspectIcon;
	}
}
