using UnityEngine;

/// <summary>
/// A breakable thing in a room, such as a pot: hits wear it down until it breaks.
/// </summary>
public class DynamicObject : MonoBehaviour
{
	public int m_health = 1;

	public void TakeDamage(int a_damage, Vector3 a_momentum)
	{
		m_health -= a_damage;
		if (m_health <= 0)
		{
			ParticleManager.SpawnPotBreakParticle(transform.position);
			Destroy(gameObject);
		}
	}
}
