using UnityEngine;

/// <summary>
/// A hero the players control. Each hero's class sets its name, aspect slots and stats, and
/// gives its texts and portraits.
/// </summary>
public class Player : Character
{
	public enum PendingAttackType
	{
		ATTACK_Melee,
		ATTACK_AirMelee,
		ATTACK_Special,
	}

	/// <summary>
	/// Where spells leave the hero's hand.
	/// </summary>
	public Transform m_spellCastPoint;

	protected PlayerType m_playerType;
	protected Texture2D m_characterPortrait;
	protected int m_weaponAspectSlots;
	protected int m_playerAspectSlots;
	protected int m_spellAspectSlots;
	protected int m_knockbackBoost;
	protected int m_luck;
	protected int m_totalJumps = 1;
	protected int m_totalDashes = 1;
	protected Color m_particleTextureColor = Color.white;

	/// <summary>
	/// A hero takes no hit for this long after one.
	/// </summary>
	private const float INVULNERABLE_TIME = 1.0f;

	private static int s_currentInfluence;
	private static int s_currentKeys;

	private int m_playerNum;
	private InputType m_controllerType;
	private int m_currentJumpNum;
	private int m_currentDashNum;
	private Breath m_equippedBreath;

	/// <summary>
	/// A hero lives from level to level until the run ends.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
		m_faction = FactionManager.Faction.FACTION_Friendly;
		m_invulnerableTime = INVULNERABLE_TIME;
	}

	/// <summary>
	/// The game manager hears of a hero's death before he is removed.
	/// </summary>
	public override bool Killed(Vector3 a_momentum)
	{
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().PlayerDead(this);
		return base.Killed(a_momentum);
	}

	protected override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Sets back what the players share across a run, for a new run.
	/// </summary>
	public static void ResetResources()
	{
		s_currentInfluence = 0;
		s_currentKeys = 0;
	}

	/// <summary>
	/// The influence the heroes hold between them.
	/// </summary>
	public static int CurrentInfluence
	{
		get
		{
			return s_currentInfluence;
		}
		set
		{
			s_currentInfluence = value;
		}
	}

	/// <summary>
	/// The keys the heroes hold between them.
	/// </summary>
	public static int CurrentKeys
	{
		get
		{
			return s_currentKeys;
		}
		set
		{
			s_currentKeys = value;
		}
	}

	public virtual string GetPlayerDescriptionText()
	{
		return string.Empty;
	}

	public virtual string GetPlayerFlavorText()
	{
		return string.Empty;
	}

	public virtual string GetCurrentGodDesciptionText()
	{
		return string.Empty;
	}

	/// <summary>
	/// Whether the hero falls slowly while in spell stance.
	/// </summary>
	public virtual bool GetSlowedSpellStanceDescent()
	{
		return false;
	}

	public int GetTotalLuck()
	{
		return m_luck;
	}

	public int GetTotalJumps()
	{
		return m_totalJumps;
	}

	/// <summary>
	/// The mana the equipped spell costs to cast; nothing without a spell.
	/// </summary>
	public int GetTotalSpellCost()
	{
		return EquippedSpell == null ? 0 : EquippedSpell.ManaCost;
	}

	public void CastSpell(Vector3 a_direction)
	{
	}

	public void UpdatePendingAttack(PendingAttackType a_type)
	{
	}

	public void StopAttacks()
	{
	}

	/// <summary>
	/// Dashes left, if the hero has a dash left since he last stood on the ground.
	/// </summary>
	public void DashLeft()
	{
		Dash(ForwardDirection.FORWARD_Left, CharacterStateMachine.CharacterState.STATE_DashingLeft);
	}

	public void DashRight()
	{
		Dash(ForwardDirection.FORWARD_Right, CharacterStateMachine.CharacterState.STATE_DashingRight);
	}

	private void Dash(ForwardDirection a_direction, CharacterStateMachine.CharacterState a_state)
	{
		if (m_currentDashNum >= m_totalDashes)
		{
			return;
		}
		m_currentDashNum++;
		Forward = a_direction;
		StateMachine.ChangeState(a_state);
	}

	public void UseItem()
	{
	}

	/// <summary>
	/// Shows or hides the marker over the hero that tells the players apart.
	/// </summary>
	public void Indicator(bool a_show)
	{
	}

	public int PlayerNum
	{
		get
		{
			return m_playerNum;
		}
		set
		{
			m_playerNum = value;
		}
	}

	public InputType ControllerType
	{
		get
		{
			return m_controllerType;
		}
		set
		{
			m_controllerType = value;
		}
	}

	public PlayerType TypeOfPlayer
	{
		get
		{
			return m_playerType;
		}
	}

	public int WeaponAspectSlots
	{
		get
		{
			return m_weaponAspectSlots;
		}
	}

	public int PlayerAspectSlots
	{
		get
		{
			return m_playerAspectSlots;
		}
	}

	public int SpellAspectSlots
	{
		get
		{
			return m_spellAspectSlots;
		}
	}

	public Transform SpellCastPoint
	{
		get
		{
			return m_spellCastPoint;
		}
	}

	/// <summary>
	/// Jumps taken since the hero last stood on the ground.
	/// </summary>
	public int CurrentJumpNum
	{
		get
		{
			return m_currentJumpNum;
		}
		set
		{
			m_currentJumpNum = value;
		}
	}

	/// <summary>
	/// Dashes taken since the hero last stood on the ground.
	/// </summary>
	public int CurrentDashNum
	{
		get
		{
			return m_currentDashNum;
		}
		set
		{
			m_currentDashNum = value;
		}
	}

	public Breath EquippedBreath
	{
		get
		{
			return m_equippedBreath;
		}
	}
}
