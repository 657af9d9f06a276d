/// <summary>
/// The state a character is in: idle, walking, attacking, casting and so on. The character's
/// scripts read it to decide which input they take.
/// </summary>
public class CharacterStateMachine
{
	public enum CharacterState
	{
		STATE_Death,
		STATE_MeleeAirComboOne,
		STATE_MeleeAirComboTwo,
		STATE_MeleeAirComboThree,
		STATE_MeleeAirComboFour,
		STATE_MeleeAirComboFive,
		STATE_MeleeComboOne,
		STATE_MeleeComboTwo,
		STATE_MeleeComboThree,
		STATE_MeleeComboFour,
		STATE_MeleeComboFive,
		STATE_Idle,
		STATE_RoomTransition,
		STATE_Disabled,
		STATE_Walking,
		STATE_AirIdle,
		STATE_MeleeInteruptRecoveryOne,
		STATE_MeleeInteruptRecoveryTwo,
		STATE_MeleeInteruptRecoveryThree,
		STATE_MeleeInteruptRecoveryFour,
		STATE_MeleeInteruptRecoveryFive,
		STATE_MeleePowerSwingInterruptRecovery,
		STATE_MeleePowerChargeInterupt,
		STATE_MeleePowerSwingUp,
		STATE_MeleePowerSwingDown,
		STATE_MeleePowerChargeMandatory,
		STATE_MeleeMandatoryRecoveryOne,
		STATE_MeleeMandatoryRecoveryTwo,
		STATE_MeleeMandatoryRecoveryThree,
		STATE_MeleeMandatoryRecoveryFour,
		STATE_MeleePowerSwingMandatoryRecovery,
		STATE_MeleeAirInteruptRecoveryOne,
		STATE_MeleeAirInteruptRecoveryTwo,
		STATE_MeleeAirInteruptRecoveryThree,
		STATE_MeleeAirInteruptRecoveryFour,
		STATE_MeleeAirInteruptRecoveryFive,
		STATE_MeleeAirMandatoryRecoveryOne,
		STATE_MeleeAirMandatoryRecoveryTwo,
		STATE_MeleeAirMandatoryRecoveryThree,
		STATE_MeleeAirMandatoryRecoveryFour,
		STATE_MeleeAirMandatoryRecoveryFive,
		STATE_DashingLeft,
		STATE_DashingRight,
		STATE_DashingCooldown,
		STATE_Jumping,
		STATE_SpellStance,
		STATE_SpellCast,
		STATE_SpellCastRecover,
		STATE_Parry,
		STATE_UseItem,
	}

	private CharacterState m_currentState;
	private bool m_rumble;

	public CharacterStateMachine()
	{
		m_currentState = CharacterState.STATE_Idle;
	}

	public void ChangeState(CharacterState a_state)
	{
		m_currentState = a_state;
	}

	public CharacterState CurrentState
	{
		get
		{
			return m_currentState;
		}
	}

	/// <summary>
	/// True from taking the spell stance until the cast has recovered.
	/// </summary>
	public bool InSpellState
	{
		get
		{
			return m_currentState == CharacterState.STATE_SpellStance ||
				m_currentState == CharacterState.STATE_SpellCast ||
				m_currentState == CharacterState.STATE_SpellCastRecover;
		}
	}

	/// <summary>
	/// True while the character swings in an air combo.
	/// </summary>
	public bool IsAirAttacking
	{
		get
		{
			return m_currentState >= CharacterState.STATE_MeleeAirComboOne && m_currentState <= CharacterState.STATE_MeleeAirComboFive;
		}
	}

	/// <summary>
	/// True while a power attack is charged up.
	/// </summary>
	public bool IsPowerCharging
	{
		get
		{
			return m_currentState == CharacterState.STATE_MeleePowerChargeMandatory || m_currentState == CharacterState.STATE_MeleePowerChargeInterupt;
		}
	}

	/// <summary>
	/// True while a power attack swings.
	/// </summary>
	public bool IsPowerAttacking
	{
		get
		{
			return m_currentState == CharacterState.STATE_MeleePowerSwingUp || m_currentState == CharacterState.STATE_MeleePowerSwingDown;
		}
	}

	/// <summary>
	/// Whether the character's pad rumbles.
	/// </summary>
	public bool Rumble
	{
		get
		{
			return m_rumble;
		}
		set
		{
			m_rumble = value;
		}
	}
}
