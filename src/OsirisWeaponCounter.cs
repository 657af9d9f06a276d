using UnityEngine;

/// <summary>
/// What Osiris leaves of a foe slain by a blow: a while later it bursts, hurting the owner's foes
/// around.
/// </summary>
public class OsirisWeaponCounter : MonoBehaviour
{
	private Character m_owner;
	private int m_damage;
	private float m_radius;

	public void Initialize(Character a_owner, Character a_target, float a_time, int a_damage, float a_radius)
	{
		m_owner = a_owner;
		m_damage = a_damage;
		m_radius = a_radius;
		// It outlives the foe it was on.
		transform.parent = null;
		Invoke("Burst", a_time);
	}

	private void Burst()
	{
		ParticleManager.SpawnAgniExplosionParticle(transform.position);
		foreach (Collider near in Physics.OverlapSphere(transform.position, m_radius))
		{
			Character character = near.GetComponent<Character>();
			if (m_owner != null && character != null && FactionManager.IsEnemy(m_owner, character))
			{
				character.TakeDamage(m_owner, DamageType.DAMAGE_GenericAspect, m_damage, 0, Vector3.zero, 0.25f);
			}
		}
		Destroy(gameObject);
	}
}
