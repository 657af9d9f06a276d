using System.Collections;
using System.Collections.Generic;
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

	/// <summary>
	/// How long a parry stops what it can.
	/// </summary>
	public const float PARRY_TIME = 0.3f;
	/// <summary>
	/// How long the recovery after a parry's window lasts.
	/// </summary>
	public const float PARRY_RECOVER_TIME = 0.8f;

	/// <summary>
	/// Where the character holds its melee weapon.
	/// </summary>
	public Transform m_weaponEquipPoint;

	/// <summary>
	/// The top of the character's head, where effects over it show.
	/// </summary>
	public Transform m_headPoint;

	protected string m_name;
	protected int m_maxHealth = 6 * HEALTH_PER_HEART;
	protected int m_currentHealth;
	protected int m_currentArmorHealth;
	/// <summary>
	/// How long no hit lands after one has.
	/// </summary>
	protected float m_invulnerableTime;
	protected int m_faction = FactionManager.Faction.FACTION_Enemy;
	protected int m_maxMana;
	protected int m_currentMana;
	protected int m_meleePower;
	protected int m_rangedPower;
	protected Color m_primaryColor = Color.white;
	protected Color m_secondaryColor = Color.white;
	/// <summary>
	/// Stagger a character takes before it is staggered: it stops and can't act for a while.
	/// </summary>
	protected int m_maxStagger = 100;
	protected bool m_resistsFlinching;
	protected bool m_isBoss;
	/// <summary>
	/// A character that winds and blasts don't move.
	/// </summary>
	protected bool m_resistsExternalMovementForces;
	/// <summary>
	/// A character the last swing of a combo doesn't knock back harder.
	/// </summary>
	protected bool m_resistsComboKnockback;
	/// <summary>
	/// A magnetic character draws a hero's swing to it from beyond the weapon's reach.
	/// </summary>
	protected bool m_magnetic = true;
	/// <summary>
	/// The character is dying: its death has been dealt with.
	/// </summary>
	protected bool m_pendingDeath;
	protected int m_weaponAspectSlots;
	protected int m_playerAspectSlots;
	protected int m_spellAspectSlots;

	private const float STAGGER_TIME = 1.0f;
	/// <summary>
	/// Lyssa's buff: how long, and how much faster the character runs and swings.
	/// </summary>
	private const float LYSSA_BUFF_TIME = 3.0f;
	private const float LYSSA_SPEED = 1.25f;
	private const float SHIVA_AURA_RADIUS = 6.0f;
	/// <summary>
	/// How long a dash trail is laid after a dash starts, and how near to it a foe must come.
	/// </summary>
	private const float TRAIL_LAY_TIME = 0.3f;
	private const float TRAIL_RADIUS = 1.5f;
	/// <summary>
	/// The mana one max-mana boost adds.
	/// </summary>
	private const int MANA_PER_BOOST = 10;

	private CharacterStateMachine m_stateMachine;
	private ForwardDirection m_forward = ForwardDirection.FORWARD_Right;
	private Spell m_equippedSpell;
	private Weapon m_equippedMeleeWeapon;
	private List<Spirit> m_consumedSpirits = new List<Spirit>();
	private bool m_spiritBuffsEnabled = true;
	private float m_powerChargeAmount;
	private List<StatBoost> m_statBoosts = new List<StatBoost>();
	private Aspect[] m_weaponAspects = new Aspect[0];
	private Aspect[] m_playerAspects = new Aspect[0];
	private Aspect[] m_spellAspects = new Aspect[0];
	private bool m_isBeingEatenByShark;
	private float m_spellBuffUntil;
	private float m_lyssaBuffUntil;
	private GameObject m_lyssaEffect;
	private IEnumerator m_shivaAura;
	private float m_meleeBuffUntil;
	private float m_invulnerableUntil;
	private int m_currentStagger;
	private bool m_isStaggered;
	private bool m_wasLaunched;
	private Character m_wasLaunchedBy;
	private bool m_burning;
	private IEnumerator m_burn;
	private float m_slowModifier = 1.0f;
	private IEnumerator m_slow;

	protected virtual void Awake()
	{
		m_stateMachine = new CharacterStateMachine();
	}

	protected virtual void Start()
	{
		m_currentHealth = GetTotalMaxHealth();
		m_currentMana = GetTotalMaxMana();
		m_weaponAspects = new Aspect[m_weaponAspectSlots];
		m_playerAspects = new Aspect[m_playerAspectSlots];
		m_spellAspects = new Aspect[m_spellAspectSlots];
	}

	/// <summary>
	/// The aspects in the slots of kind a_slot: those of the weapon, of the character himself or of
	/// his spell.
	/// </summary>
	public Aspect[] Aspects(Aspect.AspectDefinitionType a_slot)
	{
		return a_slot == Aspect.AspectDefinitionType.DEFINITION_Weapon ? m_weaponAspects : a_slot == Aspect.AspectDefinitionType.DEFINITION_Spell ? m_spellAspects : m_playerAspects;
	}

	/// <summary>
	/// Takes a_aspect into a free slot of kind a_slot, or into slot a_replace in place of the one
	/// there; false when no slot of that kind is free and none is named.
	/// </summary>
	public bool EquipAspect(Aspect a_aspect, Aspect.AspectDefinitionType a_slot, int a_replace = -1)
	{
		Aspect[] slots = Aspects(a_slot);
		int index = a_replace >= 0 ? a_replace : System.Array.IndexOf(slots, null);
		if (index < 0 || index >= slots.Length)
		{
			return false;
		}
		if (slots[index] != null && a_slot == Aspect.AspectDefinitionType.DEFINITION_Player)
		{
			slots[index].OnPlayerUnEquip(this);
		}
		slots[index] = a_aspect;
		if (a_slot == Aspect.AspectDefinitionType.DEFINITION_Player)
		{
			a_aspect.ResetPlayer();
			a_aspect.OnPlayerEquip(this);
		}
		return true;
	}

	/// <summary>
	/// The character's spells do twice their damage for a_time seconds.
	/// </summary>
	public void GiveHachimanSpellBuffEffect(float a_time)
	{
		m_spellBuffUntil = Time.time + a_time;
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_HachimanSpellUp);
	}

	/// <summary>
	/// The character's melee blows do twice their damage for a_time seconds.
	/// </summary>
	public void GiveHachimanWeaponBuffEffect(float a_time)
	{
		m_meleeBuffUntil = Time.time + a_time;
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_HachimanMeleeUp);
	}

	/// <summary>
	/// Lyssa's mark over the head while her aspect is the character's own.
	/// </summary>
	public void GiveLyssaPlayerEffect()
	{
		if (m_headPoint != null && m_lyssaEffect == null)
		{
			m_lyssaEffect = ParticleManager.SpawnLyssaBreathBuff(m_headPoint.position, m_headPoint.gameObject);
		}
	}

	public void RemoveLyssaPlayerEffect()
	{
		if (m_lyssaEffect != null)
		{
			ParticleManager.KillParticleTrail(m_lyssaEffect);
			m_lyssaEffect = null;
		}
	}

	/// <summary>
	/// A while of faster running and swinging.
	/// </summary>
	public void GiveLyssaPlayerBuff()
	{
		m_lyssaBuffUntil = Time.time + LYSSA_BUFF_TIME;
	}

	/// <summary>
	/// Shiva's aura: every a_rate seconds the foes around take a_damage, for a_lifetime seconds
	/// where a_timed, else until it is removed.
	/// </summary>
	public void GiveShivaPlayerEffect(float a_rate, int a_damage, float a_lifetime, bool a_timed)
	{
		RemoveShivaPlayerEffect(true, null);
		m_shivaAura = ShivaAura(a_rate, a_damage, a_lifetime, a_timed);
		StartCoroutine(m_shivaAura);
	}

	private IEnumerator ShivaAura(float a_rate, int a_damage, float a_lifetime, bool a_timed)
	{
		float end = Time.time + a_lifetime;
		while (!a_timed || Time.time < end)
		{
			yield return new WaitForSeconds(a_rate);
			foreach (Character foe in FoesNear(new List<Vector3> { collider.bounds.center }, SHIVA_AURA_RADIUS))
			{
				foe.TakeDamage(this, DamageType.DAMAGE_GenericAspect, a_damage, 0, Vector3.zero, 0.0f, false, false);
			}
		}
		m_shivaAura = null;
	}

	public void RemoveShivaPlayerEffect(bool a_immediate, GameObject a_effect)
	{
		if (m_shivaAura != null)
		{
			StopCoroutine(m_shivaAura);
			m_shivaAura = null;
		}
	}

	/// <summary>
	/// Serket's dash trail: the foes that come to it are poisoned and slowed.
	/// </summary>
	public void GiveSerketDashEffect(float a_trailTime, float a_speedModifier, float a_speedModTime, float a_dotTime, float a_dotRate, int a_dotDamage)
	{
		StartCoroutine(Trail(a_trailTime, 0.1f, foe =>
		{
			if (!foe.EffectedByDOT)
			{
				foe.GivePoisonDOTEffect(a_dotRate, a_dotDamage, a_dotTime);
				foe.GiveSlowEffect(a_speedModifier, a_speedModTime, true, false);
			}
		}));
	}

	/// <summary>
	/// Shamash's dash trail of fire: the foes on it take a_damage every a_rate seconds.
	/// </summary>
	public void GiveShamashDashEffect(float a_trailLifetime, float a_rate, int a_damage)
	{
		StartCoroutine(Trail(a_trailLifetime, a_rate, foe => foe.TakeDamage(this, DamageType.DAMAGE_GenericAspect, a_damage, 0, Vector3.zero, 0.0f, false, false)));
	}

	/// <summary>
	/// A trail along where the character goes for a moment: every a_rate seconds for a_lifetime,
	/// the foes near it get a_effect.
	/// </summary>
	private IEnumerator Trail(float a_lifetime, float a_rate, System.Action<Character> a_effect)
	{
		List<Vector3> points = new List<Vector3>();
		for (float time = 0.0f; time < a_lifetime; time += a_rate)
		{
			if (time < TRAIL_LAY_TIME)
			{
				points.Add(collider.bounds.center);
			}
			foreach (Character foe in FoesNear(points, TRAIL_RADIUS))
			{
				a_effect(foe);
			}
			yield return new WaitForSeconds(a_rate);
		}
	}

	/// <summary>
	/// The character's foes within a_radius of any of a_points.
	/// </summary>
	private List<Character> FoesNear(List<Vector3> a_points, float a_radius)
	{
		List<Character> foes = new List<Character>();
		foreach (Vector3 point in a_points)
		{
			foreach (Collider near in Physics.OverlapSphere(point, a_radius))
			{
				Character character = near.GetComponent<Character>();
				if (character != null && !foes.Contains(character) && FactionManager.IsEnemy(this, character) && character.CurrentHealth > 0)
				{
					foes.Add(character);
				}
			}
		}
		return foes;
	}

	/// <summary>
	/// A character that appears in a_module goes with it when the heroes leave.
	/// </summary>
	public void EnterModule(Module a_module)
	{
		transform.parent = a_module.Instance.transform;
	}

	/// <summary>
	/// What the character's spell damage is multiplied by now.
	/// </summary>
	public int SpellDamageFactor
	{
		get
		{
			return Time.time < m_spellBuffUntil ? 2 : 1;
		}
	}

	public int MeleeDamageFactor
	{
		get
		{
			return Time.time < m_meleeBuffUntil ? 2 : 1;
		}
	}

	/// <summary>
	/// a_aspect leaves the character's own slots.
	/// </summary>
	public void UnequipPlayerAspect(Aspect a_aspect)
	{
		int index = System.Array.IndexOf(m_playerAspects, a_aspect);
		if (index >= 0)
		{
			m_playerAspects[index] = null;
			a_aspect.OnPlayerUnEquip(this);
		}
	}

	/// <summary>
	/// A hit: a parry stops what it can, armored health takes the damage before health, stagger
	/// builds up to a stagger, the hit pushes the character by a_momentum for a_hitTime when it
	/// flinches (up launches it), and none lands for a while after. At no health left the
	/// character is killed.
	/// </summary>
	public virtual void TakeDamage(object a_damageSource, DamageType a_type, int a_damageAmount, int a_staggerAmount, Vector3 a_momentum, float a_hitTime, bool a_causeFlinch = true, bool a_causeAirFlinch = true)
	{
		// A character brought to no health outside a blow, who has not died yet, dies of the next.
		if (m_currentHealth <= 0 ? m_pendingDeath : Time.time < m_invulnerableUntil)
		{
			return;
		}
		if (m_stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Parry && a_type.CanParry())
		{
			Parried(a_damageSource);
			return;
		}
		int toArmor = Mathf.Min(m_currentArmorHealth, a_damageAmount);
		AdjustArmoredHealth(-toArmor);
		AdjustHealth(toArmor - a_damageAmount);
		RecordDamage(a_damageSource, a_damageAmount);
		m_invulnerableUntil = Time.time + m_invulnerableTime;
		TakeStaggerDamage(a_damageSource as Character, a_staggerAmount);
		Movement movement = CharacterMovement;
		if (!m_resistsFlinching && movement != null && (movement.Controller.isGrounded ? a_causeFlinch : a_causeAirFlinch))
		{
			movement.Push(a_momentum, a_hitTime);
			if (a_momentum.y > 0.0f)
			{
				m_wasLaunched = true;
				m_wasLaunchedBy = a_damageSource as Character;
			}
		}
		Hit();
		if (m_currentHealth <= 0 && !m_pendingDeath)
		{
			m_pendingDeath = true;
			Killed(a_momentum);
		}
	}

	/// <summary>
	/// The run's stats count a_damage dealt by a hero or taken by one, and the kind of enemy that
	/// dealt it.
	/// </summary>
	private void RecordDamage(object a_damageSource, int a_damage)
	{
		Player dealer = a_damageSource as Player;
		if (dealer != null)
		{
			GameStats.SetDamageDealt(dealer.PlayerNum - 1, a_damage);
			GameStats.SetHighestDamage(dealer.PlayerNum - 1, a_damage);
		}
		Player taker = this as Player;
		if (taker != null)
		{
			GameStats.SetDamageTaken(taker.PlayerNum - 1, a_damage);
			// A thrown blow counts for the enemy that threw it.
			Enemy enemy = a_damageSource is WormSpit ? ((WormSpit)a_damageSource).Caster as Enemy : a_damageSource as Enemy;
			if (enemy != null)
			{
				GameStats.SetNemesisDamage(taker.PlayerNum - 1, enemy.m_enemyType, a_damage);
			}
		}
	}

	/// <summary>
	/// A hit has landed, before a character left without health dies.
	/// </summary>
	protected virtual void Hit()
	{
	}

	/// <summary>
	/// A blow the character deals a_target outside a swing.
	/// </summary>
	public void DealMeleeDamage(Character a_target, DamageType a_type, int a_damage, int a_stagger, Vector3 a_momentum, float a_hitTime)
	{
		a_target.TakeDamage(this, a_type, a_damage, a_stagger, a_momentum, a_hitTime);
	}

	/// <summary>
	/// No hit lands for a_time seconds.
	/// </summary>
	protected void MakeInvulnerable(float a_time)
	{
		m_invulnerableUntil = Time.time + a_time;
	}

	/// <summary>
	/// A parried blow staggers whoever struck it.
	/// </summary>
	protected void Parried(object a_damageSource)
	{
		Character attacker = a_damageSource as Character;
		if (this is Player)
		{
			GameStats.SetParrySuccess(((Player)this).PlayerNum - 1);
		}
		if (attacker != null)
		{
			attacker.TakeStaggerDamage(this, attacker.MaxStagger);
		}
	}

	/// <summary>
	/// Takes up a new weapon of a_type, from "Weapons/" and its type's name.
	/// </summary>
	public void EquipMeleeWeapon(Weapon.WeaponType a_type)
	{
		GameObject weapon = Instantiate(Resources.Load("Weapons/" + a_type)) as GameObject;
		weapon.GetComponentInChildren<Weapon>().EquipWeapon(this, false);
	}

	/// <summary>
	/// Stagger builds up; at the most the character takes, it is staggered.
	/// </summary>
	public void TakeStaggerDamage(Character a_source, int a_amount)
	{
		if (m_isStaggered)
		{
			return;
		}
		m_currentStagger = Mathf.Min(m_currentStagger + a_amount, m_maxStagger);
		if (m_currentStagger >= m_maxStagger)
		{
			StartCoroutine(Stagger());
		}
	}

	private IEnumerator Stagger()
	{
		m_isStaggered = true;
		yield return StartCoroutine(Disable(STAGGER_TIME));
		m_currentStagger = 0;
		m_isStaggered = false;
	}

	/// <summary>
	/// The character can't act for a_time seconds.
	/// </summary>
	private IEnumerator Disable(float a_time)
	{
		m_stateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Disabled);
		yield return new WaitForSeconds(a_time);
		if (m_stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Disabled)
		{
			m_stateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
		}
	}

	/// <summary>
	/// The character burns: a_damage every a_rate seconds for a_time. A burn already going on is
	/// only started over when a_restart is set.
	/// </summary>
	public void GiveFireDOTEffect(bool a_restart, float a_time, float a_rate, int a_damage)
	{
		if (m_burning && !a_restart)
		{
			return;
		}
		if (m_burn != null)
		{
			StopCoroutine(m_burn);
		}
		m_burn = Burn(a_time, a_rate, a_damage);
		StartCoroutine(m_burn);
	}

	private IEnumerator Burn(float a_time, float a_rate, int a_damage)
	{
		m_burning = true;
		for (float burnt = 0.0f; burnt < a_time && m_currentHealth > 0; burnt += a_rate)
		{
			yield return new WaitForSeconds(a_rate);
			TakeDamage(null, DamageType.DAMAGE_FireDOT, a_damage, 0, Vector3.zero, 0.0f, false, false);
		}
		m_burning = false;
	}

	/// <summary>
	/// The character is poisoned: a_damage every a_rate seconds for a_time, on top of any other
	/// poison.
	/// </summary>
	public void GivePoisonDOTEffect(float a_rate, int a_damage, float a_time)
	{
		gameObject.AddComponent<PoisonDOT>().Initialize(this, a_rate, a_damage, a_time);
	}

	/// <summary>
	/// The character moves at a_modifier of its speed for a_time seconds.
	/// </summary>
	public void GiveSlowEffect(float a_modifier, float a_time, bool a_showParticle, bool a_fromBreath)
	{
		if (m_slow != null)
		{
			StopCoroutine(m_slow);
		}
		m_slow = Slow(a_modifier, a_time);
		StartCoroutine(m_slow);
	}

	private IEnumerator Slow(float a_modifier, float a_time)
	{
		m_slowModifier = a_modifier;
		yield return new WaitForSeconds(a_time);
		m_slowModifier = 1.0f;
	}

	/// <summary>
	/// The character can't act for a_time seconds.
	/// </summary>
	public void GiveStunEffect(float a_time, bool a_showParticle)
	{
		StartCoroutine(Disable(a_time));
	}

	/// <summary>
	/// The character fights on no side for a_time seconds: anyone is its foe and it is everyone's.
	/// </summary>
	public void GiveMadEffect(float a_time)
	{
		StartCoroutine(Mad(a_time));
	}

	private IEnumerator Mad(float a_time)
	{
		int faction = m_faction;
		m_faction = FactionManager.Faction.FACTION_Mad;
		yield return new WaitForSeconds(a_time);
		m_faction = faction;
	}

	/// <summary>
	/// The character is frozen in place: it can't act for a_time seconds.
	/// </summary>
	public void FreezeCharacter(float a_time)
	{
		StartCoroutine(Disable(a_time));
	}

	/// <summary>
	/// Plays the clip a_name outside the character's own moves, then idle where a_returnToIdle; the
	/// character holds still for a_duration seconds where that is more than 0.
	/// </summary>
	public void PlayCustomAnimation(string a_name, float a_duration = 0.0f, bool a_returnToIdle = true)
	{
		animation.Play(a_name);
		if (a_returnToIdle)
		{
			animation.PlayQueued("idle");
		}
		if (a_duration > 0.0f)
		{
			FreezeCharacter(a_duration);
		}
	}

	/// <summary>
	/// Puts the character at a_position and lets it drop onto the ground below.
	/// </summary>
	public void MoveToOptimalPosition(Vector3 a_position, Direction a_direction)
	{
		transform.position = a_position;
		if (GetComponent<CharacterController>() != null)
		{
			GetComponent<CharacterController>().Move(Vector3.down * a_position.y + Vector3.down);
		}
	}

	/// <summary>
	/// Adds a_amount to health, between none and the maximum.
	/// </summary>
	public void AdjustHealth(int a_amount)
	{
		m_currentHealth = Mathf.Clamp(m_currentHealth + a_amount, 0, GetTotalMaxHealth());
	}

	public void AdjustArmoredHealth(int a_amount)
	{
		m_currentArmorHealth = Mathf.Max(m_currentArmorHealth + a_amount, 0);
	}

	/// <summary>
	/// The character dies, thrown by a_momentum, and is removed; true when it died.
	/// </summary>
	public virtual bool Killed(Vector3 a_momentum)
	{
		m_stateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Death);
		Destroy(gameObject);
		return true;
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
		return m_maxHealth + GetStatBoost(boost => boost.MaxHealthStatBoost()) * HEALTH_PER_HEART;
	}

	public int GetTotalMaxMana()
	{
		return m_maxMana + GetStatBoost(boost => boost.MaxManaStatBoost()) * MANA_PER_BOOST;
	}

	/// <summary>
	/// Raises max health by a_amount, a heart's worth for a heart that does.
	/// </summary>
	public void RaiseMaxHealth(int a_amount)
	{
		m_maxHealth += a_amount;
	}

	/// <summary>
	/// A stat boost taken up, kept for the run.
	/// </summary>
	public void AddStatBoost(StatBoost a_boost)
	{
		m_statBoosts.Add(a_boost);
	}

	/// <summary>
	/// What the stat boosts taken add up to for the stat a_boost reads.
	/// </summary>
	public int GetStatBoost(System.Converter<StatBoost, int> a_boost)
	{
		int total = 0;
		foreach (StatBoost boost in m_statBoosts)
		{
			total += a_boost(boost);
		}
		return total;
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
		return GetBaseMeleePower() + GetStatBoost(boost => boost.MeleePowerStatBoost());
	}

	public virtual int GetTotalSpellPower()
	{
		return GetBaseSpellPower() + GetStatBoost(boost => boost.RangedPowerStatBoost());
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

	public int Faction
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

	public Weapon EquippedMeleeWeapon
	{
		get
		{
			return m_equippedMeleeWeapon;
		}
		set
		{
			m_equippedMeleeWeapon = value;
		}
	}

	/// <summary>
	/// The spirits the character has taken in; each lends it its attachment's effects.
	/// </summary>
	public List<Spirit> ConsumedSpirits
	{
		get
		{
			return m_consumedSpirits;
		}
	}

	/// <summary>
	/// The attachments of the weapon and the spirits stop taking effect, until EnableSpirits.
	/// </summary>
	public void DisableSpirits()
	{
		m_spiritBuffsEnabled = false;
	}

	public void EnableSpirits()
	{
		m_spiritBuffsEnabled = true;
	}

	/// <summary>
	/// Whether the attachments of the weapon and the spirits take effect.
	/// </summary>
	public bool SpiritBuffsEnabled
	{
		get
		{
			return m_spiritBuffsEnabled;
		}
	}

	/// <summary>
	/// How far a power attack is charged: from half at the start to full.
	/// </summary>
	public float PowerChargeAmount
	{
		get
		{
			return m_powerChargeAmount;
		}
		set
		{
			m_powerChargeAmount = value;
		}
	}

	public int CurrentStagger
	{
		get
		{
			return m_currentStagger;
		}
	}

	public int MaxStagger
	{
		get
		{
			return m_maxStagger;
		}
	}

	public bool IsStaggered
	{
		get
		{
			return m_isStaggered;
		}
	}

	/// <summary>
	/// Thrown up by a hit and not yet landed.
	/// </summary>
	public bool WasLaunched
	{
		get
		{
			return m_wasLaunched;
		}
		set
		{
			m_wasLaunched = value;
		}
	}

	public Character WasLaunchedBy
	{
		get
		{
			return m_wasLaunchedBy;
		}
		set
		{
			m_wasLaunchedBy = value;
		}
	}

	public bool EffectedByDOT
	{
		get
		{
			return m_burning || GetComponent<PoisonDOT>() != null;
		}
	}

	public bool IsSlow
	{
		get
		{
			return m_slowModifier < 1.0f;
		}
	}

	/// <summary>
	/// The share of its speed the character moves at.
	/// </summary>
	public float SpeedModifier
	{
		get
		{
			return m_slowModifier * (Time.time < m_lyssaBuffUntil ? LYSSA_SPEED : 1.0f);
		}
	}

	public Aspect[] PlayerAspects
	{
		get
		{
			return m_playerAspects;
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

	/// <summary>
	/// Kamoho's shark has this character in its jaws.
	/// </summary>
	public bool IsBeingEatenByShark
	{
		get
		{
			return m_isBeingEatenByShark;
		}
		set
		{
			m_isBeingEatenByShark = value;
		}
	}

	public bool ResistsExternalMovementForces
	{
		get
		{
			return m_resistsExternalMovementForces;
		}
	}

	public bool Magnetic
	{
		get
		{
			return m_magnetic;
		}
	}

	public bool IsBoss
	{
		get
		{
			return m_isBoss;
		}
	}

	/// <summary>
	/// Where effects on the character show: its AilmentParticleSpawnPoint child, or itself.
	/// </summary>
	public Transform AilmentParticleSpawnPoint
	{
		get
		{
			Transform point = transform.FindChild("AilmentParticleSpawnPoint");
			return point == null ? transform : point;
		}
	}

	/// <summary>
	/// The character's mark on the minimap.
	/// </summary>
	public GameObject MapIcon
	{
		get
		{
			Transform icon = transform.FindChild("MapIcon");
			return icon == null ? null : icon.gameObject;
		}
	}
}
