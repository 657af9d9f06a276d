using UnityEngine;

/// <summary>
/// A poison or bleed on a character: damage every so often for a while, then it wears off.
/// </summary>
public class PoisonDOT : MonoBehaviour
{
	private Character m_character;
	private float m_rate;
	private int m_damage;
	private float m_timeLeft;
	private float m_nextTick;

	/// <summary>
	/// a_damage to a_character every a_rate seconds for a_totalTime.
	/// </summary>
	public void Initialize(Character a_character, float a_rate, int a_damage, float a_totalTime)
	{
		m_character = a_character;
		m_rate = a_rate;
		m_damage = a_damage;
		m_timeLeft = a_totalTime;
		m_nextTick = a_rate;
	}

	void Update()
	{
		m_timeLeft -= Time.deltaTime;
		m_nextTick -= Time.deltaTime;
		if (m_nextTick <= 0.0f && m_character.CurrentHealth > 0)
		{
			m_nextTick += m_rate;
			m_character.TakeDamage(null, DamageType.DAMAGE_PoisonDOT, m_damage, 0, Vector3.zero, 0.0f, false, false);
		}
		if (m_timeLeft <= 0.0f)
		{
			Destroy(this);
		}
	}
}
