using UnityEngine;

/// <summary>
/// Gran Bwa's patch where a blow landed: every while it hurts the owner's foes in it, until its
/// lifetime is up.
/// </summary>
public class GranBwaWeapon : MonoBehaviour
{
	private const float RADIUS = 3.0f;

	private Character m_owner;
	private float m_rate;
	private int m_damage;
	private float m_timer;

	public void Initialize(Character a_owner, float a_lifetime, float a_rate, int a_damage)
	{
		m_owner = a_owner;
		m_rate = a_rate;
		m_damage = a_damage;
		Destroy(gameObject, a_lifetime);
	}

	void Update()
	{
		m_timer += Time.deltaTime;
		if (m_owner == null || m_timer < m_rate)
		{
			return;
		}
		m_timer = 0.0f;
		foreach (Collider near in Physics.OverlapSphere(transform.position, RADIUS))
		{
			Character character = near.GetComponent<Character>();
			if (character != null && FactionManager.IsEnemy(m_owner, character))
			{
				character.TakeDamage(m_owner, DamageType.DAMAGE_GranBwa, m_damage, 0, Vector3.zero, 0.0f, false, false);
			}
		}
	}
}
