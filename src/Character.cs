using UnityEngine;

/// <summary>
/// Everything that fights: the heroes and the enemies. Holds the character's name, stats, health,
/// mana, facing, state machine and what it has equipped.
/// </summary>
public class Character : MonoBehaviour
{
	public enum ForwardDirection
	{
		FORWARD_Left,
		FORWARD_Right,
	}

	/// <summary>
	/// Health is counted in hundredths of a heart.
	/// </summary>
	protected const int HEALTH_PER_HEART = 100;

	protected string m_name;
	protected int m_maxHealth = 6 * HEALTH_PER_HEART;
	protected int m_currentHealth;
	protected int m_currentArmorHealth;
	/// <summary>
	/// How long no hit lands after one has.
	/// </summary>
	protected float m_invulnerableTime;
	protected FactionManager.Faction m_faction = FactionManager.Faction.FACTION_Enemy;
	protected int m_maxMana;
	protected int m_currentMana;
	protected int m_meleePower;
	protected int m_rangedPower;
	protected Color m_primaryColor = Color.white;
	protected Color m_secondaryColor = Color.white;

	private CharacterStateMachine m_stateMachine;
	private ForwardDirection m_forward = ForwardDirection.FORWARD_Right;
	private Spell m_equippedSpell;
	private float m_invulnerableUntil;

	protected virtual void Awake()
	{
		m_stateMachine = new CharacterStateMachine();
	}

	protected virtual void Start()
	{
		m_currentHealth = GetTotalMaxHealth();
		m_currentMana = GetTotalMaxMana();
	}

	/// <summary>
	/// A hit: a parry stops what it can, armored health takes the damage before health, the hit
	/// pushes the character by a_momentum when it flinches, and none lands for a while after. At
	/// no health left the character is killed.
	/// </summary>
	public virtual void TakeDamage(object a_damageSource, DamageType a_type, int a_damageAmount, int a_staggerAmount, Vector3 a_momentum, float a_hitTime, bool a_causeFlinch = true, bool a_causeAirFlinch = true)
	{
		if (m_currentHealth <= 0 || Time.time < m_invulnerableUntil)
		{
			return;
		}
		if (m_stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Parry && a_type.CanParry())
		{
			return;
		}
		int toArmor = Mathf.Min(m_currentArmorHealth, a_damageAmount);
		AdjustArmoredHealth(-toArmor);
		AdjustHealth(toArmor - a_damageAmount);
		m_invulnerableUntil = Time.time + m_invulnerableTime;
		if (a_causeFlinch && CharacterMovement != null)
		{
			CharacterMovement.MoveDirection = a_momentum;
		}
		if (m_currentHealth <= 0)
		{
			Killed(a_momentum);
		}
	}

	/// <summary>
	/// Adds a_amount to health, up to the maximum.
	/// </summary>
	public void AdjustHealth(int a_amount)
	{
		m_currentHealth = Mathf.Min(m_currentHealth + a_amount, GetTotalMaxHealth());
	}

	public void AdjustArmoredHealth(int a_amount)
	{
		m_currentArmorHealth = Mathf.Max(m_currentArmorHealth + a_amount, 0);
	}

	/// <summary>
	/// The character dies, thrown by a_momentum, and is removed.
	/// </summary>
	public virtual void Killed(Vector3 a_momentum)
	{
		m_stateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Death);
		Destroy(gameObject);
	}

	/// <summary>
	/// Whether the character shows the players every room of the level on the map.
	/// </summary>
	public virtual bool RevealMap()
	{
		return false;
	}

	/// <summary>
	/// Whether the character shows the players where the level's special rooms are.
	/// </summary>
	public virtual bool ShowLocationOfSpecialRooms()
	{
		return false;
	}

	public int GetTotalMaxHealth()
	{
		return m_maxHealth;
	}

	public int GetTotalMaxMana()
	{
		return m_maxMana;
	}

	public int GetBaseMeleePower()
	{
		return m_meleePower;
	}

	public int GetBaseSpellPower()
	{
		return m_rangedPower;
	}

	public virtual int GetTotalMeleePower()
	{
		return GetBaseMeleePower();
	}

	public virtual int GetTotalSpellPower()
	{
		return GetBaseSpellPower();
	}

	public string CharacterName
	{
		get
		{
			return m_name;
		}
	}

	public CharacterStateMachine StateMachine
	{
		get
		{
			return m_stateMachine;
		}
	}

	public ForwardDirection Forward
	{
		get
		{
			return m_forward;
		}
		set
		{
			m_forward = value;
		}
	}

	public Movement CharacterMovement
	{
		get
		{
			return GetComponent<Movement>();
		}
	}

	/// <summary>
	/// In hundredths of a heart.
	/// </summary>
	public int CurrentHealth
	{
		get
		{
			return m_currentHealth;
		}
		set
		{
			m_currentHealth = value;
		}
	}

	/// <summary>
	/// Health that takes hits before health does, in hundredths of a heart.
	/// </summary>
	public int CurrentArmorHealth
	{
		get
		{
			return m_currentArmorHealth;
		}
		set
		{
			m_currentArmorHealth = value;
		}
	}

	public FactionManager.Faction Faction
	{
		get
		{
			return m_faction;
		}
		set
		{
			m_faction = value;
		}
	}

	public int CurrentMana
	{
		get
		{
			return m_currentMana;
		}
		set
		{
			m_currentMana = value;
		}
	}

	public Spell EquippedSpell
	{
		get
		{
			return m_equippedSpell;
		}
		set
		{
			m_equippedSpell = value;
		}
	}
}
