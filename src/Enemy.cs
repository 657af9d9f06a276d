using System.Collections;
using UnityEngine;

/// <summary>
/// A character that fights the heroes. Its difficulty level makes it tougher and harder-hitting;
/// it attacks with the spell it holds, a thrown projectile, or a swing of its own.
/// </summary>
public class Enemy : Character
{
	/// <summary>
	/// Each difficulty level above the first adds this share of the enemy's health and damage.
	/// </summary>
	private const float DIFFICULTY_SCALE = 0.25f;

	/// <summary>
	/// How long a swing winds up before it lands on a foe still in reach.
	/// </summary>
	private const float SWING_WIND_UP = 0.4f;

	public EnemyType m_enemyType;
	public int m_baseHealth = 200;
	/// <summary>
	/// Damage and stagger of a swing or a thrown projectile, in hundredths of a heart at level 1.
	/// </summary>
	public int m_attackDamage = 50;
	public int m_attackStagger = 20;
	public float m_attackRange = 3.0f;
	public bool m_throwsProjectile;
	public ProjectileType m_projectileType;
	public float m_throwStrength = 25.0f;
	/// <summary>
	/// A shielded enemy takes no hit from the side it faces.
	/// </summary>
	public bool m_startsShielded;

	protected GameManager m_gameManager;
	protected Movement m_movement;

	private int m_difficultyLevel = 1;
	private bool m_isShielded;
	private Player m_lastAttacker;

	protected override void Awake()
	{
		base.Awake();
		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		m_movement = GetComponent<Movement>();
		m_isShielded = m_startsShielded;
		m_maxHealth = m_baseHealth;
	}

	protected override void Start()
	{
		base.Start();
		EquippedSpell = GetComponentInChildren<Spell>();
	}

	/// <summary>
	/// Attacks a_target with what this enemy carries: its spell, a projectile or a swing.
	/// </summary>
	public virtual void Attack(Character a_target)
	{
		Vector3 direction = (a_target.transform.position - transform.position).normalized;
		Forward = direction.x < 0.0f ? ForwardDirection.FORWARD_Left : ForwardDirection.FORWARD_Right;
		if (EquippedSpell != null)
		{
			GameObject projectile = Instantiate(EquippedSpell.Projectile, transform.position + Vector3.up, Quaternion.identity) as GameObject;
			projectile.GetComponent<SpellMovement>().InitializeProjectile(this, EquippedSpell.Type, direction, EquippedSpell.Projectile, EquippedSpell, null);
		}
		else if (m_throwsProjectile)
		{
			Vector3 from = transform.position + Vector3.up;
			Throw(from, (a_target.transform.position - from).normalized);
		}
		else
		{
			StartCoroutine(Swing(a_target));
		}
	}

	/// <summary>
	/// Throws this enemy's projectile from a_from toward a_direction.
	/// </summary>
	protected void Throw(Vector3 a_from, Vector3 a_direction)
	{
		WormSpit projectile = (Instantiate(Resources.Load(m_projectileType.ResourcePath()), a_from, Quaternion.identity) as GameObject).GetComponent<WormSpit>();
		projectile.Caster = this;
		projectile.m_spitDamage = AttackDamage;
		projectile.LaunchSpit(a_direction, m_throwStrength, true);
	}

	private IEnumerator Swing(Character a_target)
	{
		yield return new WaitForSeconds(SWING_WIND_UP);
		if (a_target != null && CurrentHealth > 0 && Vector3.Distance(a_target.transform.position, transform.position) <= m_attackRange)
		{
			a_target.TakeDamage(this, DamageType.DAMAGE_Melee, AttackDamage, m_attackStagger, Vector3.zero, 0.25f);
		}
	}

	/// <summary>
	/// A shield stops what it can from the side the enemy faces; the hero who hit last is
	/// credited with the kill.
	/// </summary>
	public override void TakeDamage(object a_damageSource, DamageType a_type, int a_damageAmount, int a_staggerAmount, Vector3 a_momentum, float a_hitTime, bool a_causeFlinch = true, bool a_causeAirFlinch = true)
	{
		Component source = a_damageSource as Component;
		Player hero = a_damageSource as Player;
		bool pierces = hero != null && a_type == DamageType.DAMAGE_Spell && hero.AttachmentsTotal(attachment => attachment.PiercesShields() ? 1.0f : 0.0f) > 0.0f;
		if (m_isShielded && !pierces && source != null && a_type.CanParry() && (source.transform.position.x < transform.position.x) == (Forward == ForwardDirection.FORWARD_Left))
		{
			return;
		}
		if (a_damageSource is Player)
		{
			m_lastAttacker = (Player)a_damageSource;
		}
		base.TakeDamage(a_damageSource, a_type, a_damageAmount, a_staggerAmount, a_momentum, a_hitTime, a_causeFlinch, a_causeAirFlinch);
	}

	public override bool Killed(Vector3 a_momentum)
	{
		if (m_lastAttacker != null)
		{
			GameStats.SetKills(m_lastAttacker.PlayerNum - 1);
			// The killer's weapon proficiency may drop influence, and his attachments a heart.
			Weapon weapon = m_lastAttacker.EquippedMeleeWeapon;
			if (weapon != null && Random.Range(0.0f, 1.0f) < weapon.GetChanceToDropLoot(m_lastAttacker))
			{
				LootManager.GetInfluence(collider.bounds.center, DifficultyLevel);
			}
			if (Random.Range(0.0f, 1.0f) < m_lastAttacker.AttachmentsTotal(attachment => attachment.HeartRateBuff()))
			{
				LootManager.GetQuarterHeart(collider.bounds.center, false, false);
			}
			foreach (Aspect aspect in m_lastAttacker.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
			{
				aspect.OnEnemyDeath(m_lastAttacker, this);
			}
		}
		if (IsBoss)
		{
			BossManager.SetDefeated(m_enemyType);
		}
		ParticleManager.SpawnEnemyPoofParticle(transform.position);
		return base.Killed(a_momentum);
	}

	/// <summary>
	/// The hero nearest this enemy; null when there is none.
	/// </summary>
	protected Character NearestHero()
	{
		Character nearest = null;
		foreach (GameObject player in m_gameManager.ActivePlayers)
		{
			if (player != null && (nearest == null || (player.transform.position - transform.position).sqrMagnitude < (nearest.transform.position - transform.position).sqrMagnitude))
			{
				nearest = player.GetComponent<Character>();
			}
		}
		return nearest;
	}

	/// <summary>
	/// A cinematic this enemy stars in has ended; a_callbackFunction is what it hands on to it.
	/// </summary>
	public virtual void CinematicDoneMessage(System.Action a_callbackFunction)
	{
	}

	/// <summary>
	/// a_health raised by a quarter for each difficulty level above the first.
	/// </summary>
	protected int ScaleHealth(int a_health)
	{
		return Mathf.RoundToInt(a_health * (1.0f + DIFFICULTY_SCALE * (m_difficultyLevel - 1)));
	}

	/// <summary>
	/// Whether this enemy goes after a_target; a worm only goes after what comes into its ground.
	/// </summary>
	public virtual bool CanReach(Character a_target)
	{
		return true;
	}

	/// <summary>
	/// From 1 up: each level above the first adds a quarter of the enemy's health and damage.
	/// </summary>
	public int DifficultyLevel
	{
		get
		{
			return m_difficultyLevel;
		}
		set
		{
			m_difficultyLevel = value;
			m_maxHealth = ScaleHealth(m_baseHealth);
			CurrentHealth = m_maxHealth;
		}
	}

	public int AttackDamage
	{
		get
		{
			return Mathf.RoundToInt(m_attackDamage * (1.0f + DIFFICULTY_SCALE * (m_difficultyLevel - 1)));
		}
	}

	public int MaxHealth
	{
		get
		{
			return GetTotalMaxHealth();
		}
	}

	public bool IsShielded
	{
		get
		{
			return m_isShielded;
		}
		set
		{
			m_isShielded = value;
		}
	}
}
