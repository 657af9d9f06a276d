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
	protected int m_maxMana;
	protected int m_currentMana;
	protected int m_meleePower;
	protected int m_rangedPower;
	protected Color m_primaryColor = Color.white;
	protected Color m_secondaryColor = Color.white;

	private CharacterStateMachine m_stateMachine;
	private ForwardDirection m_forward = ForwardDirection.FORWARD_Right;
	private Spell m_equippedSpell;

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
