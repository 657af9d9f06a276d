using UnityEngine;

/// <summary>
/// A grunt that runs at its target and blows itself up, hurting every foe in the blast.
/// </summary>
public class SuicideGrunt : Enemy
{
	public float m_blastRadius = 4.0f;

	public override void Attack(Character a_target)
	{
		ParticleManager.SpawnExplosionParticle(transform.position);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BarrelExplode);
		foreach (Collider hit in Physics.OverlapSphere(transform.position, m_blastRadius))
		{
			Character character = hit.transform.root.GetComponent<Character>();
			if (character != null && FactionManager.IsEnemy(this, character))
			{
				character.TakeDamage(this, DamageType.DAMAGE_FlamingProjectile, AttackDamage, m_attackStagger, (character.transform.position - transform.position).normalized * 10.0f, 0.25f);
			}
		}
		Killed(Vector3.zero);
	}
}
