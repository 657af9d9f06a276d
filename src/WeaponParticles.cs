/*
 * Drives a weapon's charge-attack visuals: a charge-up particle, a full-charge particle, and the
 * "_EmisAmt" glow on the weapon's material. StartChargeEffect spawns the charge-up particle and
 * enters the charge-up phase. Each frame, Update runs the handler for the current phase, and each
 * handler reads the character's state machine and charge amount to pick the next phase. Every path
 * that ends the effect goes through SetupChargeDownParamters, which lets the live particle finish
 * and sets how long the glow takes to fade back to its base value. Initialize must supply the
 * character first, or charge-up drops straight to charge-down.
 */
using UnityEngine;

public class WeaponParticles : MonoBehaviour
{
	enum ChargeState
	{
		CHARGE_None,
		CHARGE_ChargeUp,
		CHARGE_SemiChargeSwing,
		CHARGE_FullCharge,
		CHARGE_ChargeDown,
		CHARGE_Max
	}
	/// <summary>
	/// Current phase of the effect; Update runs nothing while it is CHARGE_None.
	/// </summary>
	ChargeState m_chargeState;

	// Fields //
	GameObject m_chargeUpParticle;
	GameObject m_fullChargeParticle;
	/// <summary>
	/// Seconds before the released particle is destroyed; ChargeDown also uses it as the length of
	/// the glow fade.
	/// </summary>
	float m_chargeParticleKillTime;
	float m_chargeDownTimer;
	/// <summary>
	/// Glow value captured when the fade starts, used as the Lerp start.
	/// </summary>
	float m_chargeDownStartEmissive;
	Character m_character;

	GameObject m_particleSpawnPoint;
	Material m_weaponMaterial;
	float m_baseEmisAmount;
	float m_chargeEmisMultiplier;
	float m_chargeEmisTarget;
	float m_fullChargeEmisAmount;
	// -------------------------------------------------------- //

	///////////
	// Start //
	///////////
	void Start()
	{
		m_chargeState = ChargeState.CHARGE_None;

		m_chargeUpParticle = null;
		m_fullChargeParticle = null;
		m_chargeParticleKillTime = 0f;

		m_chargeDownTimer = 0.0f;
		m_chargeDownStartEmissive = 0.0f;

		// Renderer.material returns a copy unique to this renderer, so the glow writes below
		// change only this weapon.
		m_weaponMaterial = GetComponentInChildren<Renderer>().material;

		// GetComponentsInChildren also returns this object's own transform; the first tagged match
		// wins, and with no match the spawn point stays null.
		Transform[] childTransforms = GetComponentsInChildren<Transform>();
		foreach( Transform child in childTransforms )
		{
			if( child.CompareTag( "WeaponParticlePoint" ) )
			{
				m_particleSpawnPoint = child.gameObject;
				break;
			}
		}

		// Read once at start; ChargeDown always returns the glow to this value.
		m_baseEmisAmount = m_weaponMaterial.GetFloat( "_EmisAmt" );
		m_chargeEmisMultiplier = 2f;
		m_chargeEmisTarget = 0.5f;
		m_fullChargeEmisAmount = 1.0f;
	}
	// -------------------------------------------------------- //

	////////////
	// Update //
	////////////
	void Update()
	{
		if( m_chargeState != ChargeState.CHARGE_None )
		{
			switch( m_chargeState )
			{
				case ChargeState.CHARGE_ChargeUp:
					ChargeUp();
					break;

				case ChargeState.CHARGE_SemiChargeSwing:
					SemiChargeSwing();
					break;

				case ChargeState.CHARGE_FullCharge:
					ChargeFull();
					break;

				case ChargeState.CHARGE_ChargeDown:
					ChargeDown();
					break;
			}
		}
	}
	// -------------------------------------------------------- //

	////////////////////
	// Public Methods //
	////////////////////
	public void Initialize( Character a_character )
	{
		m_character = a_character;
	}

	public void UnInitialize()
	{
		m_character = null;
	}

	/// <summary>
	/// Spawns the charge-up particle at the tagged spawn point and hands control to Update's state
	/// dispatch.
	/// </summary>
	public void StartChargeEffect()
	{
		m_chargeUpParticle = ParticleManager.SpawnWeaponChargeUpParticle( m_particleSpawnPoint );
		m_chargeState = ChargeState.CHARGE_ChargeUp;
	}
	// -------------------------------------------------------- //

	// Private Methods //
	void ChargeUp()
	{
		// While charging below full, glow = (charge - 0.5) * 2 * 0.5, so charge 0.75 gives 0.25
		// and charge 0.5 gives 0.
		if( m_character != null && m_character.StateMachine.IsPowerCharging && m_character.PowerChargeAmount < 1f )
		{
			m_weaponMaterial.SetFloat( "_EmisAmt",
				( ( m_character.PowerChargeAmount - 0.5f ) * m_chargeEmisMultiplier ) * m_chargeEmisTarget );
		}
		else if( m_character != null && m_character.StateMachine.IsPowerAttacking && m_character.PowerChargeAmount >= 1f )
		{
			// The charge-up particle is removed at once here, so the full-charge particle replaces
			// it rather than fading out beside it.
			Destroy( m_chargeUpParticle );
			m_fullChargeParticle = ParticleManager.SpawnWeaponChargeFullParticle( m_particleSpawnPoint );
			m_weaponMaterial.SetFloat( "_EmisAmt", m_fullChargeEmisAmount );

			m_chargeState = ChargeState.CHARGE_FullCharge;
		}
		else if( m_character != null && m_character.StateMachine.IsPowerAttacking && m_character.PowerChargeAmount < 1f )
		{
			// A swing released before full charge keeps the current glow until the attack ends.
			m_chargeState = ChargeState.CHARGE_SemiChargeSwing;
		}
		else
		{
			SetupChargeDownParamters();

			m_chargeState = ChargeState.CHARGE_ChargeDown;
		}
	}

	void SemiChargeSwing()
	{
		if( m_character == null || !m_character.StateMachine.IsPowerAttacking )
		{
			SetupChargeDownParamters();

			m_chargeState = ChargeState.CHARGE_ChargeDown;
		}
	}

	void ChargeFull()
	{
		if( m_character == null || !m_character.StateMachine.IsPowerAttacking )
		{
			SetupChargeDownParamters();

			m_chargeState = ChargeState.CHARGE_ChargeDown;
		}
	}

	void ChargeDown()
	{
		// If the kill time is 0 (no particle was found), this branch is skipped and the glow snaps
		// to base on the first frame.
		if( m_chargeDownTimer < m_chargeParticleKillTime )
		{
			m_weaponMaterial.SetFloat( "_EmisAmt", Mathf.Lerp( m_chargeDownStartEmissive, m_baseEmisAmount, ( m_chargeDownTimer / m_chargeParticleKillTime ) ) );

			m_chargeDownTimer += Time.deltaTime;
		}
		else
		{
			m_weaponMaterial.SetFloat( "_EmisAmt", m_baseEmisAmount );
			m_chargeState = ChargeState.CHARGE_None;
		}
	}
	// -------------------------------------------------------- //

	/////////////////////
	// Setup Functions //
	/////////////////////
	void SetupChargeDownParamters()
	{
		// Reset before scanning so the kill time becomes the maximum over the released particle's
		// systems.
		m_chargeParticleKillTime = 0f;
		m_chargeDownTimer = 0f;
		m_chargeDownStartEmissive = m_weaponMaterial.GetFloat( "_EmisAmt" );

		GameObject particleToDestroy = null;
		if( m_chargeUpParticle != null )
		{
			particleToDestroy = m_chargeUpParticle;
			m_chargeUpParticle = null;
		}
		else if( m_fullChargeParticle != null )
		{
			particleToDestroy = m_fullChargeParticle;
			m_fullChargeParticle = null;
		}
		else
		{
			Debug.LogWarning( "All Weapon Charge Particles Are NULL!" );
		}

		if( particleToDestroy != null )
		{
			ParticleSystem[] particles = particleToDestroy.GetComponentsInChildren<ParticleSystem>();
			foreach( ParticleSystem ps in particles )
			{
				ps.loop = false;
				// Each system needs its start lifetime plus duration to finish, e.g. lifetime 1 s
				// with duration 0.5 s gives 1.5 s.
				if( ps.startLifetime + ps.duration > m_chargeParticleKillTime )
				{ m_chargeParticleKillTime = ps.startLifetime + ps.duration; }
			}
			// Delayed destroy lets the non-looping particles play out over the same time the glow
			// fades.
			Destroy( particleToDestroy, m_chargeParticleKillTime );
		}
	}
	// -------------------------------------------------------- //
}
