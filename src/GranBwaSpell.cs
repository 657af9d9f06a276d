using UnityEngine;

/// <summary>
/// Gran Bwa's roots on a foe a spell struck: it can't run, and is hurt every while, until their
/// lifetime is up.
/// </summary>
public class GranBwaSpell : MonoBehaviour
{
	private Character m_owner;
	private Character m_target;
	private float m_rate;
	private int m_damage;
	private float m_timer;

	public void Initialize(Character a_owner, Character a_target, float a_lifetime, float a_rate, int a_damage)
	{
		m_owner = a_owner;
		m_target = a_target;
		m_rate = a_rate;
		m_damage = a_damage;
		if (m_target.CharacterMovement != null)
		{
			m_target.CharacterMovement.Rooted = true;
		}
		Destroy(gameObject, a_lifetime);
	}

	void Update()
	{
		m_timer += Time.deltaTime;
		if (m_target != null && m_timer >= m_rate)
		{
			m_timer = 0.0f;
			m_target.TakeDamage(m_owner, DamageType.DAMAGE_GranBwa, m_damage, 0, Vector3.zero, 0.0f, false, false);
		}
	}

	void OnDestroy()
	{
		if (m_target != null && m_target.CharacterMovement != null)
		{
			m_target.CharacterMovement.Rooted = false;
		}
	}
}
