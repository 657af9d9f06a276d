using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flies a spell's projectile: along its direction at the spell's speed, falling where the spell
/// has gravity, until its lifetime is up. What its kind does on the way: a boomerang turns back
/// as often as it turns, a mine stops after its stop time, a turret now and then fires projectiles
/// of its own. The first foe it touches takes the spell's damage, raised by its caster's spell
/// power, and stagger, and a wall stops it; a grenade's blast hurts every foe around, a pillar's
/// or living spit's object stays where it struck, and an exploding spell bursts into projectiles.
/// </summary>
public class SpellMovement : MonoBehaviour
{
	private const float GRAVITY = 50.0f;
	private const float KNOCKBACK = 5.0f;
	private const float HIT_TIME = 0.25f;
	private const float BLAST_RADIUS = 4.0f;
	private const float LAUNCH_SPEED = 20.0f;
	/// <summary>
	/// How far a homing spell looks for a foe to turn to.
	/// </summary>
	private const float HOMING_RANGE = 15.0f;

	private Character m_caster;
	private Spell.SpellType m_type;
	private Vector3 m_direction;
	private Vector3 m_velocity;
	private GameObject m_projectilePrefab;
	private Spell m_spell;
	private Character m_ignoredCharacter;
	private float m_timeAtStart;
	private bool m_hit;
	private float m_boomerangTime;
	private float m_turnsLeft;
	private float m_lastTurn;
	private float m_stopTime;
	private float m_spawnChance;
	private float m_spawnRate;
	private float m_spawnAngle;
	private int m_spawnCount;
	private GameObject m_spawnedProjectile;
	private float m_lastSpawn;

	/// <summary>
	/// Sends the projectile off from a_caster along a_direction; a_ignoredCharacter, if any, is
	/// flown through.
	/// </summary>
	public void InitializeProjectile(Character a_caster, Spell.SpellType a_type, Vector3 a_direction, GameObject a_projectilePrefab, Spell a_spell, Character a_ignoredCharacter)
	{
		m_caster = a_caster;
		m_type = a_type;
		m_direction = a_direction.normalized;
		// A hero's boosts make his spells a tenth faster and longer lived each.
		float speed = a_caster == null ? 1.0f : 1.0f + 0.1f * a_caster.GetStatBoost(boost => boost.RangedSpeedStatBoost());
		float lifetime = a_caster == null ? 1.0f : 1.0f + 0.1f * a_caster.GetStatBoost(boost => boost.SpellLifetimeStatBoost());
		m_velocity = m_direction * a_spell.Speed * speed;
		m_projectilePrefab = a_projectilePrefab;
		m_spell = a_spell;
		m_ignoredCharacter = a_ignoredCharacter;
		m_timeAtStart = Time.time;
		m_lastTurn = Time.time;
		m_lastSpawn = Time.time;
		switch (a_type)
		{
			case Spell.SpellType.SPELL_Boomerang:
				Boomerang((a_spell as Spell_Boomerang).BoomerangTime, (a_spell as Spell_Boomerang).BoomerangTurns);
				break;
			case Spell.SpellType.SPELL_Bursterang:
				Boomerang((a_spell as Spell_Bursterang).BoomerangTime, (a_spell as Spell_Bursterang).BoomerangTurns);
				break;
			case Spell.SpellType.SPELL_Shotgunerang:
				Boomerang((a_spell as Spell_Shotgunerang).BoomerangTime, (a_spell as Spell_Shotgunerang).BoomerangTurns);
				break;
			case Spell.SpellType.SPELL_Turreterang:
				Spell_Turreterang turreterang = a_spell as Spell_Turreterang;
				Boomerang(turreterang.BoomerangTime, turreterang.BoomerangTurns);
				Turret(turreterang.SpawnChance, turreterang.SpawnRate, turreterang.SpawnedProjectile, 1, 0.0f);
				break;
			case Spell.SpellType.SPELL_Turret:
				Turret((a_spell as Spell_Turret).SpawnChance, (a_spell as Spell_Turret).SpawnRate, a_projectilePrefab, 1, 0.0f);
				break;
			case Spell.SpellType.SPELL_Totgun:
				Spell_Totgun totgun = a_spell as Spell_Totgun;
				Turret(totgun.SpawnChance, totgun.SpawnRate, totgun.SpawnedProjectile, a_spell.NumProjectiles, totgun.OffsetAngle);
				break;
			case Spell.SpellType.SPELL_Turst:
				Turret((a_spell as Spell_Turst).SpawnChance, (a_spell as Spell_Turst).SpawnRate, (a_spell as Spell_Turst).SpawnedProjectile, a_spell.NumProjectiles, 0.0f);
				break;
			case Spell.SpellType.SPELL_Stopper:
				m_stopTime = (a_spell as Spell_Stopper).m_stopTime;
				break;
		}
		Player player = a_caster as Player;
		float added = 0.0f;
		if (player != null && a_type != Spell.SpellType.SPELL_SpawnedBullet)
		{
			foreach (Aspect aspect in player.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Spell))
			{
				aspect.SpellCast(this);
				added += aspect.IncreasedLifetime();
			}
		}
		Destroy(gameObject, a_spell.Lifetime * lifetime + added);
	}

	/// <summary>
	/// The caster's spell aspects, for a hero's spell.
	/// </summary>
	private List<Aspect> SpellAspects()
	{
		Player player = m_caster as Player;
		return player == null ? new List<Aspect>() : player.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Spell);
	}

	/// <summary>
	/// Gone, at its end or where it struck: the caster's spell aspects hear of it.
	/// </summary>
	void OnDestroy()
	{
		if (m_spell != null)
		{
			foreach (Aspect aspect in SpellAspects())
			{
				aspect.SpellDestroyed(this, m_caster);
			}
		}
	}

	private void Boomerang(float a_time, float a_turns)
	{
		m_boomerangTime = a_time;
		m_turnsLeft = a_turns;
	}

	private void Turret(float a_chance, float a_rate, GameObject a_projectile, int a_count, float a_angle)
	{
		m_spawnChance = a_chance;
		m_spawnRate = a_rate;
		m_spawnedProjectile = a_projectile;
		m_spawnCount = a_count;
		m_spawnAngle = a_angle;
	}

	void Update()
	{
		if (m_spell == null)
		{
			return;
		}
		if (m_spell.m_hasGravity)
		{
			m_velocity.y -= GRAVITY * Time.deltaTime;
		}
		if (m_turnsLeft > 0.0f && Time.time - m_lastTurn >= m_boomerangTime)
		{
			m_velocity = -m_velocity;
			m_lastTurn = Time.time;
			m_turnsLeft--;
		}
		if (m_stopTime > 0.0f && Time.time - m_timeAtStart >= m_stopTime)
		{
			m_velocity = Vector3.zero;
		}
		if (m_spawnRate > 0.0f && Time.time - m_lastSpawn >= m_spawnRate)
		{
			m_lastSpawn = Time.time;
			if (Random.Range(0.0f, 1.0f) < m_spawnChance)
			{
				Spawn(m_spawnedProjectile, m_spawnCount, Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), Vector3.forward) * Vector3.right, m_spawnAngle);
			}
		}
		Home();
		transform.position += m_velocity * Time.deltaTime;
	}

	/// <summary>
	/// A hero's spell turns to the nearest foe within the angle his attachments give it.
	/// </summary>
	private void Home()
	{
		Player player = m_caster as Player;
		float angle = player == null ? 0.0f : player.AttachmentsTotal(attachment => attachment.SpellMagnetAngle());
		foreach (Aspect aspect in SpellAspects())
		{
			angle += aspect.MagnetAngle();
		}
		if (angle <= 0.0f || m_velocity == Vector3.zero)
		{
			return;
		}
		Character nearest = null;
		foreach (Collider near in Physics.OverlapSphere(transform.position, HOMING_RANGE))
		{
			Character character = near.transform.root.GetComponent<Character>();
			if (character != null && IsFoe(character) && Vector3.Angle(m_velocity, near.bounds.center - transform.position) <= angle &&
				(nearest == null || (near.bounds.center - transform.position).sqrMagnitude < (nearest.collider.bounds.center - transform.position).sqrMagnitude))
			{
				nearest = character;
			}
		}
		if (nearest != null)
		{
			Direction = nearest.collider.bounds.center - transform.position;
		}
	}

	/// <summary>
	/// a_count projectiles of a_prefab from here, fanned out by a_angle around a_direction, flying
	/// as plain bullets of the same spell.
	/// </summary>
	private void Spawn(GameObject a_prefab, int a_count, Vector3 a_direction, float a_angle)
	{
		for (int i = 0; i < a_count; ++i)
		{
			GameObject projectile = Instantiate(a_prefab, transform.position, Quaternion.identity) as GameObject;
			Vector3 direction = Quaternion.AngleAxis(a_angle * (i - (a_count - 1) * 0.5f), Vector3.forward) * a_direction;
			projectile.GetComponent<SpellMovement>().InitializeProjectile(m_caster, Spell.SpellType.SPELL_SpawnedBullet, direction, a_prefab, m_spell, null);
		}
	}

	void OnTriggerEnter(Collider a_other)
	{
		if (m_hit || m_spell == null)
		{
			return;
		}
		Character character = a_other.transform.root.GetComponent<Character>();
		if (character != null)
		{
			if (character == m_ignoredCharacter || !IsFoe(character))
			{
				return;
			}
			m_hit = true;
			if (m_type == Spell.SpellType.SPELL_Grenade)
			{
				foreach (Collider near in Physics.OverlapSphere(transform.position, BLAST_RADIUS))
				{
					Character blasted = near.transform.root.GetComponent<Character>();
					if (blasted != null && blasted != character && IsFoe(blasted))
					{
						Hit(blasted);
					}
				}
			}
			Hit(character);
			// A spell an aspect makes pierce flies on through its foes.
			foreach (Aspect aspect in SpellAspects())
			{
				m_hit &= !aspect.Pierces();
			}
			if (m_hit)
			{
				Impact();
			}
		}
		else if (a_other.tag.Contains("Boundary") || a_other.CompareTag("Seasonal"))
		{
			// A spell an aspect makes bounce turns back from a wall.
			if (SpellAspects().Exists(aspect => aspect.Bounces()))
			{
				Direction = -m_direction;
				return;
			}
			m_hit = true;
			Impact();
		}
	}

	/// <summary>
	/// Without a caster the spell is the enemies'.
	/// </summary>
	private bool IsFoe(Character a_character)
	{
		bool foe = m_caster != null ? FactionManager.IsEnemy(m_caster, a_character) : a_character.Faction != FactionManager.Faction.FACTION_Enemy;
		return foe && a_character.CurrentHealth > 0;
	}

	/// <summary>
	/// The spell's damage, for a hero's spell raised by his spell power and his attachments, which
	/// hear of the hit.
	/// </summary>
	private void Hit(Character a_character)
	{
		Player player = m_caster as Player;
		int damage = m_caster == null ? m_spell.SpellDamage : Mathf.RoundToInt(m_spell.SpellDamage * (100 + m_caster.GetTotalSpellPower()) / 100.0f);
		if (player != null)
		{
			damage += Mathf.RoundToInt(player.AttachmentsTotal(attachment => attachment.GetSpellDamageBoost(player)));
		}
		if (m_caster != null)
		{
			damage *= m_caster.SpellDamageFactor;
		}
		int stagger = m_spell.StaggerDamage;
		Vector3 momentum = m_direction * KNOCKBACK;
		foreach (Aspect aspect in SpellAspects())
		{
			if (aspect.Launches())
			{
				momentum = Vector3.up * LAUNCH_SPEED;
			}
			aspect.SpellHit(this, a_character.gameObject, ref damage, ref stagger, ref momentum);
		}
		a_character.TakeDamage(m_caster, DamageType.DAMAGE_Spell, damage, stagger, momentum, HIT_TIME);
		if (player != null)
		{
			foreach (WeaponAttachment attachment in player.Attachments())
			{
				attachment.OnSpellHit(player, a_character);
			}
		}
	}

	/// <summary>
	/// Where the projectile strikes: its hit effect, what its kind leaves there, and it is gone.
	/// </summary>
	private void Impact()
	{
		m_spell.SpawnHitParticle(transform.position, m_caster as Player, m_direction);
		if (m_type == Spell.SpellType.SPELL_Spawner || m_type == Spell.SpellType.SPELL_LivingSpit)
		{
			Instantiate(m_type == Spell.SpellType.SPELL_Spawner ? (m_spell as Spell_Spawner).SpawnObject : (m_spell as Spell_LivingSpit).SpawnObject, transform.position, Quaternion.identity);
		}
		else if (m_type == Spell.SpellType.SPELL_Explode)
		{
			Spell_Explode explode = m_spell as Spell_Explode;
			Spawn(explode.SpawnedProjectilePrefab, explode.m_numSpawnedProjectiles, Vector3.right, 360.0f / Mathf.Max(explode.m_numSpawnedProjectiles, 1));
		}
		Destroy(gameObject);
	}

	public Character Caster
	{
		get
		{
			return m_caster;
		}
	}

	public Spell.SpellType Type
	{
		get
		{
			return m_type;
		}
	}

	/// <summary>
	/// The mana the spell cost its caster.
	/// </summary>
	public int Cost
	{
		get
		{
			return m_spell.ManaCost;
		}
	}

	public Vector3 Direction
	{
		get
		{
			return m_direction;
		}
		set
		{
			m_direction = value.normalized;
			m_velocity = m_direction * m_velocity.magnitude;
		}
	}

	public float TimeAtStart
	{
		get
		{
			return m_timeAtStart;
		}
	}
}
