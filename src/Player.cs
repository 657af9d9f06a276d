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
	protected Color m_particleTextureColor = Color.white;

	private int m_playerNum;
	private InputType m_controllerType;
	private int m_currentJumpNum;
	private Breath m_equippedBreath;

	protected override void Awake()
	{
		base.Awake();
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

	public void DashLeft()
	{
	}

	public void DashRight()
	{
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

	public int CurrentJumpNum
	{
		get
		{
			return m_currentJumpNum;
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
