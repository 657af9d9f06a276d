using UnityEngine;

/// <summary>
/// Flies a spell's projectile: along its direction at the spell's speed, falling where the spell
/// has gravity, turning back as often as a boomerang spell turns, until its lifetime is up. The
/// first foe it touches takes the spell's damage, raised by its caster's spell power, and stagger,
/// and a wall stops it.
/// </summary>
public class SpellMovement : MonoBehaviour
{
	private const float GRAVITY = 50.0f;
	private const float KNOCKBACK = 5.0f;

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

	/// <summary>
	/// Sends the projectile off from a_caster along a_direction; a_ignoredCharacter, if any, is
	/// flown through.
	/// </summary>
	public void InitializeProjectile(Character a_caster, Spell.SpellType a_type, Vector3 a_direction, GameObject a_projectilePrefab, Spell a_spell, Character a_ignoredCharacter)
	{
		m_caster = a_caster;
		m_type = a_type;
		m_direction = a_direction.normalized;
		m_velocity = m_direction * a_spell.Speed;
		m_projectilePrefab = a_projectilePrefab;
		m_spell = a_spell;
		m_ignoredCharacter = a_ignoredCharacter;
		m_timeAtStart = Time.time;
		m_lastTurn = Time.time;
		m_boomerangTime = a_spell is Spell_Boomerang ? (a_spell as Spell_Boomerang).BoomerangTime :
			a_spell is Spell_Bursterang ? (a_spell as Spell_Bursterang).BoomerangTime :
			a_spell is Spell_Shotgunerang ? (a_spell as Spell_Shotgunerang).BoomerangTime :
			a_spell is Spell_Turreterang ? (a_spell as Spell_Turreterang).BoomerangTime : 0.0f;
		m_turnsLeft = a_spell is Spell_Boomerang ? (a_spell as Spell_Boomerang).BoomerangTurns :
			a_spell is Spell_Bursterang ? (a_spell as Spell_Bursterang).BoomerangTurns :
			a_spell is Spell_Shotgunerang ? (a_spell as Spell_Shotgunerang).BoomerangTurns :
			a_spell is Spell_Turreterang ? (a_spell as Spell_Turreterang).BoomerangTurns : 0.0f;
		Destroy(gameObject, a_spell.Lifetime);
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
		transform.position += m_velocity * Time.deltaTime;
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
			// Without a caster the spell is the enemies'.
			bool foe = m_caster != null ? FactionManager.IsEnemy(m_caster, character) : character.Faction != FactionManager.Faction.FACTION_Enemy;
			if (character == m_ignoredCharacter || !foe || character.CurrentHealth <= 0)
			{
				return;
			}
			m_hit = true;
			int damage = m_caster == null ? m_spell.SpellDamage : Mathf.RoundToInt(m_spell.SpellDamage * (100 + m_caster.GetTotalSpellPower()) / 100.0f);
			character.TakeDamage(m_caster, DamageType.DAMAGE_Spell, damage, m_spell.StaggerDamage, m_direction * KNOCKBACK, 0.25f);
			m_spell.SpawnHitParticle(transform.position, m_caster as Player, m_direction);
			Destroy(gameObject);
		}
		else if (a_other.tag.Contains("Boundary") || a_other.CompareTag("Seasonal"))
		{
			m_hit = true;
			Destroy(gameObject);
		}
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
