/*
 * Runs as a coroutine started by Initialize. It strikes a target, waits LEAP_TIME, then searches a
 * sphere around that target's centre for the nearest living foe of the owner not yet struck, and
 * repeats. The GameObject destroys itself when the chain ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Raijin's chain lightning: it strikes its first foe, then leaps to the nearest foe within its
/// search radius not yet struck, a few times.
/// </summary>
public class RaijinChain : MonoBehaviour
{
	private const int LEAPS = 3;
	private const float LEAP_TIME = 0.1f;

	public float m_chainSearchRadius = 10.0f;

	public void Initialize(Character a_owner, Character a_target, int a_damage)
	{
		StartCoroutine(Chain(a_owner, a_target, a_damage));
	}

	private IEnumerator Chain(Character a_owner, Character a_target, int a_damage)
	{
		List<Character> struck = new List<Character>();
		Character target = a_target;
		// i runs from 0 to LEAPS inclusive, so there are up to four strikes. The chain stops early
		// when no foe is found or the owner is gone.
		for (int i = 0; i <= LEAPS && target != null && a_owner != null; ++i)
		{
			struck.Add(target);
			transform.position = target.collider.bounds.center;
			ParticleManager.SpawnRaijinLightning(transform.position, target.gameObject);
			target.TakeDamage(a_owner, DamageType.DAMAGE_GenericAspect, a_damage, 0, Vector3.zero, 0.25f);
			yield return new WaitForSeconds(LEAP_TIME);
			target = null;
			foreach (Collider near in Physics.OverlapSphere(transform.position, m_chainSearchRadius))
			{
				Character character = near.GetComponent<Character>();
				// Nearness compares squared distances from the last struck target's centre, which
				// avoids a square root.
				if (character != null && !struck.Contains(character) && character.CurrentHealth > 0 && FactionManager.IsEnemy(a_owner, character) &&
					(target == null || (near.bounds.center - transform.position).sqrMagnitude < (target.collider.bounds.center - transform.position).sqrMagnitude))
				{
					target = character;
				}
			}
		}
		Destroy(gameObject);
	}
}
