using System.Collections;
using System.Collections.Generic;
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
	/// Which swing of a combo to swing, and which way: 1 forward, -1 behind. A swing not from the
	/// hero (an aspect's echo) only hits.
	/// </summary>
	public class SwingMeleeParam
	{
		public int swingNum;
		public int swingForward = 1;
		public bool swungFromPlayer = true;
	}

	/// <summary>
	/// A cast: the way the spell goes, where its projectiles start, whether it is a copy cast by
	/// something else (the Eye of Balor) and whether a copy also flies the other way.
	/// </summary>
	public class SpawnProjectileParameter
	{
		public Vector3 direction;
		public Vector3 position;
		public bool isCopy;
		public bool mirror;

		public SpawnProjectileParameter(Vector3 a_direction, Vector3 a_position, bool a_isCopy, bool a_mirror)
		{
			direction = a_direction;
			position = a_position;
			isCopy = a_isCopy;
			mirror = a_mirror;
		}
	}

	/// <summary>
	/// Where spells leave the hero's hand.
	/// </summary>
	public Transform m_spellCastPoint;

	/// <summary>
	/// Where the hero's breaths leave his hand.
	/// </summary>
	public Transform m_leftHand;

	/// <summary>
	/// The weapon the hero starts a run with.
	/// </summary>
	public Weapon.WeaponType m_startingWeapon = Weapon.WeaponType.TYPE_Generic;

	/// <summary>
	/// What the hero's weapon trails are drawn with.
	/// </summary>
	public Texture2D m_particleTexture;

	protected PlayerType m_playerType;
	protected Texture2D m_characterPortrait;
	protected int m_knockbackBoost;
	protected int m_luck;
	protected int m_totalJumps = 1;
	protected int m_totalDashes = 1;
	protected Color m_particleTextureColor = Color.white;

	/// <summary>
	/// A hero takes no hit for this long after one.
	/// </summary>
	private const float INVULNERABLE_TIME = 1.0f;

	private const int BASE_MANA = 100;
	private const float MANA_PER_SECOND = 10.0f;
	private const float KNOCKBACK = 10.0f;
	private const float LAUNCH_SPEED = 20.0f;
	private const float HIT_TIME = 0.25f;
	private const float SPELL_CAST_TIME = 0.15f;
	private const float SPELL_RECOVER_TIME = 0.2f;
	private const float USE_ITEM_TIME = 0.3f;
	/// <summary>
	/// How far ahead of him a dashing hero finds what he passes through.
	/// </summary>
	private const float DASH_REACH = 1.0f;
	/// <summary>
	/// The size of a hero an attachment shrinks.
	/// </summary>
	private const float SHRUNK_SCALE = 0.6f;

	private static int s_currentInfluence;
	private static int s_currentKeys;

	private int m_playerNum;
	private InputType m_controllerType;
	private int m_currentJumpNum;
	private int m_currentDashNum;
	private Breath m_equippedBreath;
	private List<Renderer> m_playerRenderers;
	private PendingAttackType? m_pendingAttack;
	private int m_nextSwing;
	private float m_stateTimer;
	private CharacterStateMachine.CharacterState m_timedState;
	private float m_manaRegen;
	private List<Character> m_dashedThrough = new List<Character>();
	private Pickup m_nearPickup;
	private bool m_aspectsDisabled;
	private Aspect m_trialAspect;

	/// <summary>
	/// A hero lives from level to level until the run ends.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
		m_faction = FactionManager.Faction.FACTION_Friendly;
		m_invulnerableTime = INVULNERABLE_TIME;
		m_maxMana = BASE_MANA;
		m_playerRenderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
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
		if (EquippedMeleeWeapon == null)
		{
			EquipMeleeWeapon(m_startingWeapon);
		}
		if (EyeOfBalor != null)
		{
			EyeOfBalor.GetComponent<EyeOfBalor>().Initialize(this);
		}
	}

	/// <summary>
	/// Balor's eye that floats by the hero, the EyeOfBalor child, when his aspect or breath wakes
	/// it.
	/// </summary>
	public GameObject EyeOfBalor
	{
		get
		{
			Transform eye = transform.FindChild("EyeOfBalor");
			return eye == null ? null : eye.gameObject;
		}
	}

	/// <summary>
	/// Ends a parry and a cast when their time is up, regenerates mana, and lets a dash pass
	/// through the characters in its way.
	/// </summary>
	void Update()
	{
		CharacterStateMachine.CharacterState state = StateMachine.CurrentState;
		m_stateTimer = state == m_timedState ? m_stateTimer + Time.deltaTime : 0.0f;
		m_timedState = state;
		if (state == CharacterStateMachine.CharacterState.STATE_Parry)
		{
			CharacterMovement.ForwardInput = 0.0f;
			if (m_stateTimer >= PARRY_TIME + ParryWindowBonus())
			{
				EndAttack();
			}
		}
		else if (state == CharacterStateMachine.CharacterState.STATE_UseItem && m_stateTimer >= USE_ITEM_TIME)
		{
			EndAttack();
		}
		else if (state == CharacterStateMachine.CharacterState.STATE_SpellCast && m_stateTimer >= SPELL_CAST_TIME)
		{
			StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_SpellCastRecover);
		}
		else if (state == CharacterStateMachine.CharacterState.STATE_SpellCastRecover && m_stateTimer >= SPELL_RECOVER_TIME)
		{
			StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_SpellStance);
		}
		// A state ended here is timed afresh if it is entered again.
		if (StateMachine.CurrentState != state)
		{
			m_timedState = StateMachine.CurrentState;
			m_stateTimer = 0.0f;
		}

		if (CurrentMana < GetTotalMaxMana())
		{
			m_manaRegen += (MANA_PER_SECOND + GetStatBoost(boost => boost.ManaRegenBoost())) / ManaRegenModifier() * Time.deltaTime;
			int regained = Mathf.FloorToInt(m_manaRegen);
			m_manaRegen -= regained;
			CurrentMana = Mathf.Min(CurrentMana + regained, GetTotalMaxMana());
		}
		UpdateDashThrough();
		transform.localScale = Vector3.one * (AttachmentsTotal(attachment => attachment.ShrinkPlayer() ? 1.0f : 0.0f) > 0.0f ? SHRUNK_SCALE : 1.0f);
		Transform ammo = transform.FindChild("Ammo");
		if (ammo != null && ammo.gameObject.activeSelf != (EquippedSpell != null))
		{
			ammo.gameObject.SetActive(EquippedSpell != null);
		}
	}

	/// <summary>
	/// A dashing hero takes no hit, nor one in the spell stance from a projectile an attachment
	/// evades; a blow he could parry may be turned by his weapon's proficiency. The attachments
	/// lengthen the untouchable time after a hit, can keep him from flinching and hear of the hit.
	/// </summary>
	public override void TakeDamage(object a_damageSource, DamageType a_type, int a_damageAmount, int a_staggerAmount, Vector3 a_momentum, float a_hitTime, bool a_causeFlinch = true, bool a_causeAirFlinch = true)
	{
		if (IsDashing || GetComponent<ShamashBreathEffect>() != null || (a_type == DamageType.DAMAGE_Spikes && HasAspect(aspect => aspect.ImmuneToSpikes())) ||
			(StateMachine.InSpellState && a_type.CanParryProjectile() && AttachmentsTotal(attachment => attachment.EvadeProjectiles() ? 1.0f : 0.0f) > 0.0f))
		{
			return;
		}
		if (a_type.CanParry() && EquippedMeleeWeapon != null && Random.Range(0.0f, 1.0f) < EquippedMeleeWeapon.GetChanceToAutoParry(this))
		{
			Parried(a_damageSource);
			return;
		}
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
		{
			if (aspect.DodgeAttack())
			{
				return;
			}
		}
		bool flinches = AttachmentsTotal(attachment => attachment.RemoveInvulnerableFlinch() ? 1.0f : 0.0f) == 0.0f;
		m_invulnerableTime = INVULNERABLE_TIME + AttachmentsTotal(attachment => attachment.InvulnerableTimeModifier());
		int health = CurrentHealth + CurrentArmorHealth;
		base.TakeDamage(a_damageSource, a_type, a_damageAmount, a_staggerAmount, a_momentum, a_hitTime, a_causeFlinch && flinches, a_causeAirFlinch && flinches);
		if (CurrentHealth + CurrentArmorHealth < health)
		{
			foreach (WeaponAttachment attachment in Attachments())
			{
				attachment.OnDamaged(this, health - CurrentHealth - CurrentArmorHealth, collider.bounds.center);
			}
		}
	}

	/// <summary>
	/// The hero's aspects are held back and a_aspect alone acts, as his own, until EnableAspects.
	/// </summary>
	public void DisableAspects(Aspect a_aspect)
	{
		m_aspectsDisabled = true;
		m_trialAspect = a_aspect;
	}

	public void EnableAspects()
	{
		m_aspectsDisabled = false;
		m_trialAspect = null;
	}

	/// <summary>
	/// The hero's own aspects hear of a hit that landed, before he would die of it.
	/// </summary>
	protected override void Hit()
	{
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
		{
			aspect.PlayerHit(this);
		}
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
			// What the heroes gain and spend counts in the run's stats.
			if (value > s_currentInfluence)
			{
				GameStats.SetInfluenceGained(value - s_currentInfluence);
			}
			else if (value < s_currentInfluence)
			{
				GameStats.SetInfluenceSpent(s_currentInfluence - value);
			}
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
	/// Whether the hero falls slowly while in spell stance: his own gift, or an aspect's.
	/// </summary>
	public virtual bool GetSlowedSpellStanceDescent()
	{
		return EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Spell).Exists(aspect => aspect.SlowedSpellStanceDescent());
	}

	/// <summary>
	/// Whether one of the hero's own aspects does a_hook.
	/// </summary>
	public bool HasAspect(System.Predicate<Aspect> a_hook)
	{
		return EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player).Exists(a_hook);
	}

	public int GetTotalLuck()
	{
		return m_luck + Mathf.RoundToInt(AttachmentsTotal(attachment => attachment.LuckIncrease()));
	}

	public int GetTotalJumps()
	{
		int jumps = m_totalJumps + Mathf.RoundToInt(AttachmentsTotal(attachment => attachment.AdditionalJumps()));
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
		{
			jumps += aspect.IncreasedJumps();
		}
		return jumps;
	}

	/// <summary>
	/// Whether the map shows the hero where the level's special rooms are.
	/// </summary>
	public override bool ShowLocationOfSpecialRooms()
	{
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
		{
			if (aspect.ShowLocationOfSpecialRooms())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Whether the map shows the hero every room of the level.
	/// </summary>
	public override bool RevealMap()
	{
		return AttachmentsTotal(attachment => attachment.RevealMap() ? 1.0f : 0.0f) > 0.0f;
	}

	/// <summary>
	/// The mana the equipped spell costs to cast, less what the weapon's proficiency takes off;
	/// nothing without a spell.
	/// </summary>
	public int GetTotalSpellCost()
	{
		if (EquippedSpell == null)
		{
			return 0;
		}
		float reduction = EquippedMeleeWeapon == null ? 0.0f : EquippedMeleeWeapon.GetSpellCostReduction(this);
		return Mathf.RoundToInt(EquippedSpell.ManaCost * (1.0f - reduction));
	}

	/// <summary>
	/// Spends the spell's cost and sends its projectiles off along a_direction.
	/// </summary>
	public void CastSpell(Vector3 a_direction)
	{
		CurrentMana -= GetTotalSpellCost();
		bool mirror = false;
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Spell))
		{
			mirror |= aspect.MirrorSpell();
		}
		StartCoroutine("SpawnSpellProjectiles", new SpawnProjectileParameter(a_direction, SpellCastPoint.position, false, mirror));
	}

	/// <summary>
	/// The spell's projectiles: a shotgun's fan out by its angle, a burst's follow each other by
	/// its time, the rest fly together.
	/// </summary>
	private IEnumerator SpawnSpellProjectiles(SpawnProjectileParameter a_param)
	{
		// A spell aspect may cast a god's own spell instead.
		Spell spell = EquippedSpell;
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Spell))
		{
			spell = aspect.GetCustomSpell() ?? spell;
		}
		float spread = spell is Spell_Shotgun ? (spell as Spell_Shotgun).OffsetAngle :
			spell is Spell_Shotgunerang ? (spell as Spell_Shotgunerang).OffsetAngle :
			spell is Spell_Totgun ? (spell as Spell_Totgun).OffsetAngle : 0.0f;
		float interval = spell is Spell_Burst ? (spell as Spell_Burst).BurstTime :
			spell is Spell_Bursterang ? (spell as Spell_Bursterang).BurstTime :
			spell is Spell_Turst ? (spell as Spell_Turst).BurstTime : 0.0f;
		for (int i = 0; i < spell.NumProjectiles; ++i)
		{
			Vector3 direction = Quaternion.AngleAxis(spread * (i - (spell.NumProjectiles - 1) * 0.5f), Vector3.forward) * a_param.direction;
			SpawnProjectile(spell, a_param.position, direction);
			if (a_param.mirror)
			{
				SpawnProjectile(spell, a_param.position, -direction);
			}
			if (interval > 0.0f)
			{
				yield return new WaitForSeconds(interval);
			}
		}
	}

	private void SpawnProjectile(Spell a_spell, Vector3 a_position, Vector3 a_direction)
	{
		GameObject projectile = Instantiate(a_spell.Projectile, a_position, Quaternion.identity) as GameObject;
		projectile.GetComponent<SpellMovement>().InitializeProjectile(this, a_spell.Type, a_direction, a_spell.Projectile, a_spell, null);
	}

	/// <summary>
	/// An attack the hero asks for: it starts at once when he is free or recovering from a
	/// swing (carrying on the combo), and is queued while he swings.
	/// </summary>
	public void UpdatePendingAttack(PendingAttackType a_type)
	{
		if (a_type == PendingAttackType.ATTACK_Melee && NearPickup != null)
		{
			NearPickup.Take(this);
			return;
		}
		if (EquippedMeleeWeapon == null)
		{
			return;
		}
		CharacterStateMachine.CharacterState state = StateMachine.CurrentState;
		bool recovering = (state >= CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryOne && state <= CharacterStateMachine.CharacterState.STATE_MeleePowerSwingInterruptRecovery) ||
			(state >= CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryOne && state <= CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryFive);
		if (recovering || state == CharacterStateMachine.CharacterState.STATE_Idle || state == CharacterStateMachine.CharacterState.STATE_Walking ||
			state == CharacterStateMachine.CharacterState.STATE_AirIdle || state == CharacterStateMachine.CharacterState.STATE_Jumping)
		{
			int swing = recovering ? m_nextSwing : 0;
			StopAttacks();
			StartAttack(a_type, swing);
		}
		else
		{
			m_pendingAttack = a_type;
		}
	}

	private void StartAttack(PendingAttackType a_type, int a_swingNum)
	{
		m_pendingAttack = null;
		SwingMeleeParam param = new SwingMeleeParam();
		param.swingNum = a_swingNum < EquippedMeleeWeapon.MaxComboSwings ? a_swingNum : 0;
		if (a_type == PendingAttackType.ATTACK_Special)
		{
			StartCoroutine("PowerAttack");
		}
		else
		{
			StartCoroutine(a_type == PendingAttackType.ATTACK_AirMelee ? "SwingAirMelee" : "SwingMelee", param);
		}
	}

	/// <summary>
	/// Carries on with the attack queued during a swing, if any: the next swing of the combo
	/// while the combo has one left, or a power attack.
	/// </summary>
	private bool StartPendingAttack(int a_nextSwing)
	{
		if (m_pendingAttack == null || (m_pendingAttack != PendingAttackType.ATTACK_Special && a_nextSwing >= EquippedMeleeWeapon.MaxComboSwings))
		{
			return false;
		}
		StartAttack(m_pendingAttack.Value, a_nextSwing);
		return true;
	}

	private IEnumerator SwingMelee(SwingMeleeParam a_param)
	{
		return Swing(a_param, false);
	}

	private IEnumerator SwingAirMelee(SwingMeleeParam a_param)
	{
		return Swing(a_param, true);
	}

	/// <summary>
	/// One swing of a combo: wind-up, the swing that hits each foe in reach once, follow-up, then
	/// the next swing if one is queued, else recovery: a part nothing cuts short (longer after the
	/// combo's last swing), then a part another attack may.
	/// </summary>
	private IEnumerator Swing(SwingMeleeParam a_param, bool a_air)
	{
		Weapon weapon = EquippedMeleeWeapon;
		int swing = a_param.swingNum;
		if (a_param.swungFromPlayer)
		{
			StateMachine.ChangeState((a_air ? CharacterStateMachine.CharacterState.STATE_MeleeAirComboOne : CharacterStateMachine.CharacterState.STATE_MeleeComboOne) + swing);
			weapon.WeaponSwung(this);
			foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon))
			{
				aspect.WeaponSwung(this);
			}
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerMeleeSwing);
			Blink(weapon);
		}
		yield return new WaitForSeconds(SwingTime(weapon.WindUpTime));
		weapon.EnableParticleTrailEmission(true);
		List<Character> hit = new List<Character>();
		List<DynamicObject> broken = new List<DynamicObject>();
		for (float time = 0.0f; time < SwingingTime(weapon); time += Time.deltaTime)
		{
			foreach (Character target in FoesInReach(a_param.swingForward, hit))
			{
				MeleeDamage(target, swing, a_param.swingForward);
			}
			BreakInReach(a_param.swingForward, broken, Vector3.zero);
			yield return null;
		}
		weapon.EnableParticleTrailEmission(false);
		if (!a_param.swungFromPlayer)
		{
			yield break;
		}
		yield return new WaitForSeconds(SwingTime(weapon.FollowUpTime));
		if (StartPendingAttack(swing + 1))
		{
			yield break;
		}
		bool finished = swing + 1 >= weapon.MaxComboSwings;
		StateMachine.ChangeState(a_air ? CharacterStateMachine.CharacterState.STATE_MeleeAirMandatoryRecoveryOne + swing :
			CharacterStateMachine.CharacterState.STATE_MeleeMandatoryRecoveryOne + Mathf.Min(swing, 3));
		yield return new WaitForSeconds(SwingTime(finished ? weapon.ComboFinishRecoverTime : weapon.MandatoryRecoveryTime));
		if (StartPendingAttack(finished ? 0 : swing + 1))
		{
			yield break;
		}
		m_nextSwing = finished ? 0 : swing + 1;
		StateMachine.ChangeState((a_air ? CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryOne : CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryOne) + swing);
		yield return new WaitForSeconds(weapon.InteruptRecoveryTime);
		EndAttack();
	}

	/// <summary>
	/// On the ground: charges from half power while the launch control is held (a part of it
	/// that nothing cuts short first), then swings up and launches what it hits, harder the more
	/// it was charged. In the air: swings down at once.
	/// </summary>
	private IEnumerator PowerAttack()
	{
		Weapon weapon = EquippedMeleeWeapon;
		bool grounded = CharacterMovement.Controller.isGrounded;
		PowerChargeAmount = Weapon.BASE_CHARGE_AMOUNT;
		if (grounded)
		{
			WeaponParticles particles = weapon.GetComponent<WeaponParticles>();
			if (particles != null)
			{
				particles.Initialize(this);
				particles.StartChargeEffect();
			}
			StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_MeleePowerChargeMandatory);
			for (float time = 0.0f; time < weapon.WindUpTime || HoldingLaunch(); time += Time.deltaTime)
			{
				if (time >= weapon.WindUpTime)
				{
					StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_MeleePowerChargeInterupt);
				}
				PowerChargeAmount = Mathf.Min(PowerChargeAmount + Weapon.BASE_CHARGE_RATE * Time.deltaTime, 1.0f);
				yield return null;
			}
		}
		StateMachine.ChangeState(grounded ? CharacterStateMachine.CharacterState.STATE_MeleePowerSwingUp : CharacterStateMachine.CharacterState.STATE_MeleePowerSwingDown);
		weapon.WeaponSwung(this);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerMeleeSwing);
		float swingTime = weapon.Swing == Weapon.WeaponSwingType.TYPE_Heavy ? Weapon.HEAVY_WEAPON_POWER_SWING_TIME : Weapon.LIGHT_WEAPON_POWER_SWING_TIME;
		Vector3 momentum = (grounded ? Vector3.up : Vector3.down) * LAUNCH_SPEED * weapon.LaunchFactor;
		List<Character> hit = new List<Character>();
		List<DynamicObject> broken = new List<DynamicObject>();
		for (float time = 0.0f; time < swingTime; time += Time.deltaTime)
		{
			foreach (Character target in FoesInReach(1, hit))
			{
				WeaponHit(target, PowerChargeAmount * 2.0f, momentum);
			}
			BreakInReach(1, broken, momentum);
			yield return null;
		}
		PowerChargeAmount = 0.0f;
		StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_MeleePowerSwingMandatoryRecovery);
		yield return new WaitForSeconds(weapon.MandatoryRecoveryTime);
		if (StartPendingAttack(0))
		{
			yield break;
		}
		m_nextSwing = 0;
		StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_MeleePowerSwingInterruptRecovery);
		yield return new WaitForSeconds(weapon.InteruptRecoveryTime);
		EndAttack();
	}

	/// <summary>
	/// a_time shortened by the melee speed the hero's boosts give, a hundredth each, and as his
	/// speed is changed.
	/// </summary>
	private float SwingTime(float a_time)
	{
		return a_time * 100.0f / (100 + GetStatBoost(boost => boost.MeleeSpeedStatBoost())) / SpeedModifier;
	}

	/// <summary>
	/// The swing itself, shortened by what the attachments take off it too.
	/// </summary>
	private float SwingingTime(Weapon a_weapon)
	{
		return Mathf.Max(SwingTime(a_weapon.SwingTime) - AttachmentsTotal(attachment => attachment.MeleeSpeedBuff()), 0.0f);
	}

	/// <summary>
	/// A swing blinks the hero up to the nearest foe ahead beyond the weapon's reach but within the
	/// blink range his weapon's proficiency and his attachments give.
	/// </summary>
	private void Blink(Weapon a_weapon)
	{
		float range = AttachmentsTotal(attachment => attachment.MagnetModifier()) + a_weapon.GetMagnetRangeBoost(this);
		float side = Forward == ForwardDirection.FORWARD_Right ? 1.0f : -1.0f;
		float nearest = a_weapon.Range + range;
		foreach (Collider other in Physics.OverlapSphere(collider.bounds.center, a_weapon.Range + range))
		{
			Character target = other.transform.root.GetComponent<Character>();
			float distance = (other.bounds.center.x - collider.bounds.center.x) * side;
			if (target != null && target.Magnetic && FactionManager.IsEnemy(this, target) && target.CurrentHealth > 0 && distance > 0.0f && distance < nearest)
			{
				nearest = distance;
			}
		}
		if (range > 0.0f && nearest > a_weapon.Range && nearest < a_weapon.Range + range)
		{
			CharacterMovement.Controller.Move(Vector3.right * side * (nearest - a_weapon.Range * 0.5f));
		}
	}

	/// <summary>
	/// The foes within the weapon's reach on the side a_forward of the way the hero faces (1
	/// ahead, -1 behind) not yet in a_hit, added to it.
	/// </summary>
	private List<Character> FoesInReach(int a_forward, List<Character> a_hit)
	{
		List<Character> found = new List<Character>();
		Vector3 center = collider.bounds.center;
		float side = (Forward == ForwardDirection.FORWARD_Right ? 1.0f : -1.0f) * a_forward;
		foreach (Collider other in Physics.OverlapSphere(center, EquippedMeleeWeapon.Range))
		{
			Character target = other.transform.root.GetComponent<Character>();
			if (target != null && !a_hit.Contains(target) && FactionManager.IsEnemy(this, target) && target.CurrentHealth > 0 &&
				(other.bounds.center.x - center.x) * side >= 0.0f)
			{
				a_hit.Add(target);
				found.Add(target);
			}
		}
		return found;
	}

	/// <summary>
	/// The swing strikes each breakable thing within reach on its side once, and the weapon hears
	/// of each it breaks; a launch (a_launch not zero) throws it forward instead, a little along
	/// the launch.
	/// </summary>
	private void BreakInReach(int a_forward, List<DynamicObject> a_hit, Vector3 a_launch)
	{
		Vector3 center = collider.bounds.center;
		float side = (Forward == ForwardDirection.FORWARD_Right ? 1.0f : -1.0f) * a_forward;
		foreach (Collider other in Physics.OverlapSphere(center, EquippedMeleeWeapon.Range))
		{
			DynamicObject thing = other.GetComponent<DynamicObject>();
			if (thing != null && !a_hit.Contains(thing) && (other.bounds.center.x - center.x) * side >= 0.0f)
			{
				a_hit.Add(thing);
				if (a_launch != Vector3.zero)
				{
					thing.Launch(this, Vector3.right * side * LAUNCH_SPEED + a_launch * 0.25f);
					continue;
				}
				thing.TakeDamage(EquippedMeleeWeapon.Damage, Vector3.zero);
				if (thing.m_health <= 0)
				{
					EquippedMeleeWeapon.PotBroken();
					GameStats.SetPotsDestroyed(PlayerNum - 1);
				}
			}
		}
	}

	/// <summary>
	/// A blow of swing a_swingNum of a combo, struck a_swingForward (1 ahead, -1 behind): it
	/// knocks a_target back, the combo's last swing harder.
	/// </summary>
	public void MeleeDamage(Character a_target, int a_swingNum, int a_swingForward)
	{
		float force = (a_swingNum + 1 >= EquippedMeleeWeapon.MaxComboSwings ? Weapon.MIN_COMBO_FINISH_KNOCKBACK_FORCE : KNOCKBACK) + m_knockbackBoost;
		WeaponHit(a_target, 1.0f, Vector3.right * (Forward == ForwardDirection.FORWARD_Right ? 1.0f : -1.0f) * a_swingForward * force);
		if (a_swingNum + 1 >= EquippedMeleeWeapon.MaxComboSwings)
		{
			foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon))
			{
				aspect.WeaponHitOnComboFinish(a_target, this);
			}
		}
	}

	/// <summary>
	/// The aspects in the slots of kind a_slot, the empty slots left out; none while the hero's
	/// aspects are held back.
	/// </summary>
	public List<Aspect> EquippedAspects(Aspect.AspectDefinitionType a_slot)
	{
		List<Aspect> aspects = new List<Aspect>();
		if (m_aspectsDisabled)
		{
			if (a_slot == Aspect.AspectDefinitionType.DEFINITION_Player && m_trialAspect != null)
			{
				aspects.Add(m_trialAspect);
			}
			return aspects;
		}
		foreach (Aspect aspect in Aspects(a_slot))
		{
			if (aspect != null)
			{
				aspects.Add(aspect);
			}
		}
		return aspects;
	}

	/// <summary>
	/// The weapon's damage and stagger, times a_power and raised by the hero's melee power, a
	/// critical blow twice as hard, and as the weapon's and his own aspects change it; then the
	/// weapon's, the attachments' and the aspects' hit effects.
	/// </summary>
	private void WeaponHit(Character a_target, float a_power, Vector3 a_momentum)
	{
		Weapon weapon = EquippedMeleeWeapon;
		// Boosts: the hoard's influence, the target staggered, a boss, struck from behind.
		float boost = 1.0f + AttachmentsTotal(attachment => attachment.HoardingBoost()) * CurrentInfluence +
			(a_target.IsStaggered ? AttachmentsTotal(attachment => attachment.StaggerBonusDamage()) : 0.0f) +
			(a_target.IsBoss ? AttachmentsTotal(attachment => attachment.BossDamageBoost()) : 0.0f) +
			(a_target.Forward == Forward ? AttachmentsTotal(attachment => attachment.DamageBoostFromBehind()) : 0.0f);
		int damage = Mathf.RoundToInt((weapon.Damage * a_power * (100 + GetTotalMeleePower()) / 100.0f +
			AttachmentsTotal(attachment => attachment.GetDamageBoost(this) + attachment.GetManaDamageBoost(CurrentMana))) * boost);
		int stagger = Mathf.RoundToInt(weapon.StaggerDamage * a_power * (100 + GetStatBoost(boost => boost.StaggerStatBoost())) / 100.0f);
		if (Random.Range(0.0f, 1.0f) < weapon.GetCritChance(this))
		{
			damage *= 2;
		}
		damage *= MeleeDamageFactor;
		int baseDamage = damage;
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon))
		{
			aspect.WeaponHit(a_target, this, baseDamage, ref damage);
		}
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
		{
			aspect.DamageBuff(this, baseDamage, ref damage);
		}
		a_target.TakeDamage(this, DamageType.DAMAGE_Melee, damage, stagger, a_momentum, HIT_TIME);
		// A weapon aspect may show its own hit.
		Aspect.AspectType look = Aspect.AspectType.ASPECT_Invalid;
		EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon).Exists(aspect => aspect.WeaponReplaceHitParticle(ref look));
		ParticleManager.SpawnWeaponHitParticle(a_target.collider.bounds.center, look);
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon))
		{
			aspect.WeaponHitAfterDamage(a_target, this, baseDamage, ref damage);
			if (a_momentum.y > 0.0f)
			{
				aspect.WeaponHitOnLaunch(a_target);
			}
		}
		weapon.WeaponHit(this, a_target);
		weapon.MakeEnemyBleed(this, a_target);
		foreach (WeaponAttachment attachment in Attachments())
		{
			attachment.OnWeaponHit(this, a_target);
			CurrentMana = Mathf.Min(CurrentMana + attachment.ManaRestoration(), GetTotalMaxMana());
		}
	}

	/// <summary>
	/// The attachments in effect: the weapon's and the spirits'.
	/// </summary>
	public List<WeaponAttachment> Attachments()
	{
		List<WeaponAttachment> attachments = new List<WeaponAttachment>();
		if (SpiritBuffsEnabled)
		{
			if (EquippedMeleeWeapon != null)
			{
				attachments.AddRange(EquippedMeleeWeapon.Attachments);
			}
			foreach (Spirit spirit in ConsumedSpirits)
			{
				attachments.Add(spirit.Attachment);
			}
		}
		return attachments;
	}

	/// <summary>
	/// What the attachments in effect add up to for a_hook.
	/// </summary>
	public float AttachmentsTotal(System.Converter<WeaponAttachment, float> a_hook)
	{
		float total = 0.0f;
		foreach (WeaponAttachment attachment in Attachments())
		{
			total += a_hook(attachment);
		}
		return total;
	}

	/// <summary>
	/// What the attachments in effect multiply to for a_hook.
	/// </summary>
	public float AttachmentsProduct(System.Converter<WeaponAttachment, float> a_hook)
	{
		float product = 1.0f;
		foreach (WeaponAttachment attachment in Attachments())
		{
			product *= a_hook(attachment);
		}
		return product;
	}

	private float ParryWindowBonus()
	{
		return AttachmentsTotal(attachment => attachment.ParryWindowModifier());
	}

	private float ManaRegenModifier()
	{
		return AttachmentsProduct(attachment => attachment.ManaRegenModifier());
	}

	/// <summary>
	/// Whether the hero's launch control is held down.
	/// </summary>
	private bool HoldingLaunch()
	{
		switch (ControllerType)
		{
			case InputType.INPUT_Keyboard:
				return Input.GetKey(ButtonTypeExtensions.ToKeyCode(ControlsManager.KeyboardControls[ControlsType.CONTROLS_LaunchAttack]));
			case InputType.INPUT_JoystickOne:
				return Input.GetButton("Joystick_1_Button_19");
			case InputType.INPUT_JoystickTwo:
				return Input.GetButton("Joystick_2_Button_19");
			default:
				return false;
		}
	}

	/// <summary>
	/// Stops a swing, a power attack and what was queued; the hero is free to act again.
	/// </summary>
	public void StopAttacks()
	{
		StopCoroutine("SwingMelee");
		StopCoroutine("SwingAirMelee");
		StopCoroutine("PowerAttack");
		m_pendingAttack = null;
		PowerChargeAmount = 0.0f;
		if (EquippedMeleeWeapon != null)
		{
			EquippedMeleeWeapon.EnableParticleTrailEmission(false);
		}
		if (IsMeleeAttacking)
		{
			EndAttack();
		}
	}

	/// <summary>
	/// Back to idle, on the ground or in the air.
	/// </summary>
	private void EndAttack()
	{
		StateMachine.ChangeState(CharacterMovement.Controller.isGrounded ? CharacterStateMachine.CharacterState.STATE_Idle : CharacterStateMachine.CharacterState.STATE_AirIdle);
	}

	/// <summary>
	/// In a swing, a power attack or the recovery from one.
	/// </summary>
	private bool IsMeleeAttacking
	{
		get
		{
			CharacterStateMachine.CharacterState state = StateMachine.CurrentState;
			return (state > CharacterStateMachine.CharacterState.STATE_Death && state < CharacterStateMachine.CharacterState.STATE_Idle) ||
				(state >= CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryOne && state <= CharacterStateMachine.CharacterState.STATE_MeleeAirMandatoryRecoveryFive);
		}
	}

	private bool IsDashing
	{
		get
		{
			return StateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_DashingLeft || StateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_DashingRight;
		}
	}

	/// <summary>
	/// A dashing hero passes through the characters just ahead of him, and the attachments hear
	/// of each foe he dashes through; each is solid to him again once they no longer overlap.
	/// </summary>
	private void UpdateDashThrough()
	{
		for (int i = m_dashedThrough.Count - 1; i >= 0; --i)
		{
			Character other = m_dashedThrough[i];
			if (other == null || (!IsDashing && !other.collider.bounds.Intersects(collider.bounds)))
			{
				if (other != null)
				{
					Physics.IgnoreCollision(collider, other.collider, false);
				}
				m_dashedThrough.RemoveAt(i);
			}
		}
		if (!IsDashing)
		{
			return;
		}
		float side = Forward == ForwardDirection.FORWARD_Right ? 1.0f : -1.0f;
		foreach (Collider found in Physics.OverlapSphere(collider.bounds.center, collider.bounds.extents.x + DASH_REACH))
		{
			Character other = found.GetComponent<Character>();
			if (other == null || other == this || m_dashedThrough.Contains(other) || (found.bounds.center.x - collider.bounds.center.x) * side < 0.0f)
			{
				continue;
			}
			m_dashedThrough.Add(other);
			Physics.IgnoreCollision(collider, found, true);
			if (FactionManager.IsEnemy(this, other))
			{
				foreach (WeaponAttachment attachment in Attachments())
				{
					attachment.OnDashHit(this, other);
				}
				foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
				{
					aspect.OnDashHit(this, other);
				}
			}
		}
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
		int dashes = m_totalDashes + Mathf.RoundToInt(AttachmentsTotal(attachment => attachment.AdditionalDashes()));
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
		{
			dashes += aspect.IncreaseDashes();
		}
		if (m_currentDashNum >= dashes)
		{
			return;
		}
		m_currentDashNum++;
		Forward = a_direction;
		StateMachine.ChangeState(a_state);
		foreach (Aspect aspect in EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
		{
			aspect.OnDash(this, a_direction);
		}
	}

	/// <summary>
	/// The breath held is used up: its effect, its short text in the message box.
	/// </summary>
	public void UseItem()
	{
		Breath breath = m_equippedBreath;
		m_equippedBreath = null;
		breath.UseItem(this);
		GameStats.SetBreathsUsed(PlayerNum - 1);
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().GUI.SendMessageText(breath.GetShortDescription(), true);
	}

	/// <summary>
	/// The hero takes no hit for a while, as after one.
	/// </summary>
	public void SetInvulnerable()
	{
		MakeInvulnerable(INVULNERABLE_TIME);
	}

	/// <summary>
	/// Shows or hides the marker over the hero's head that says melee takes what he stands on.
	/// </summary>
	public void Indicator(bool a_show)
	{
		Transform marker = transform.FindChild("Indicator");
		if (marker != null)
		{
			marker.gameObject.SetActive(a_show);
		}
	}

	/// <summary>
	/// The item the hero stands on that melee takes, while it lies there; the marker shows over
	/// his head meanwhile.
	/// </summary>
	public Pickup NearPickup
	{
		get
		{
			if (m_nearPickup != null && !m_nearPickup.gameObject.activeInHierarchy)
			{
				NearPickup = null;
			}
			return m_nearPickup;
		}
		set
		{
			m_nearPickup = value;
			Indicator(value != null);
		}
	}

	/// <summary>
	/// The hero's stats with what his stat boosts add, as the battle room's panel shows them.
	/// </summary>
	public int MaxMana
	{
		get
		{
			return GetTotalMaxMana();
		}
	}

	public int MeleePower
	{
		get
		{
			return GetTotalMeleePower();
		}
	}

	public int RangedPower
	{
		get
		{
			return GetTotalSpellPower();
		}
	}

	public int MeleeSpeed
	{
		get
		{
			return GetStatBoost(boost => boost.MeleeSpeedStatBoost());
		}
	}

	public int RangedSpeed
	{
		get
		{
			return GetStatBoost(boost => boost.RangedSpeedStatBoost());
		}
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

	public Texture2D ParticleTexture
	{
		get
		{
			return m_particleTexture;
		}
	}

	/// <summary>
	/// The renderers that draw the hero, his weapon's among them.
	/// </summary>
	public List<Renderer> PlayerRenderers
	{
		get
		{
			return m_playerRenderers;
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
		set
		{
			m_equippedBreath = value;
		}
	}
}
