using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the game's particle effects. An effect is an object at its place that lives for a
/// while; its art is the effect's own.
/// </summary>
public static class ParticleManager
{
	private const float PARTICLE_LIFETIME = 1.0f;

	/// <summary>
	/// Readies the effects before a level starts. Each effect is made where it is spawned, so
	/// there is no pool to fill: this takes a frame.
	/// </summary>
	public static IEnumerator InstantiateAll()
	{
		yield return null;
	}

	private static GameObject Spawn(string a_name, Vector3 a_position)
	{
		GameObject particle = new GameObject(a_name);
		particle.transform.position = a_position;
		Object.Destroy(particle, PARTICLE_LIFETIME);
		return particle;
	}

	public static void SpawnExplosionParticle(Vector3 a_position)
	{
		Spawn("ExplosionParticle", a_position);
	}

	public static void SpawnHumbabaShardHitParticle(Vector3 a_position, Vector3 a_direction)
	{
		Spawn("HumbabaShardHitParticle", a_position).transform.rotation = Quaternion.LookRotation(a_direction);
	}

	public static void SpawnSkadiUnfreezeParticle(Vector3 a_position, Transform a_parent)
	{
		Spawn("SkadiUnfreezeParticle", a_position).transform.parent = a_parent;
	}

	public static void SpawnSpellHitParticle(Vector3 a_position, Player a_caster, bool a_critical)
	{
		Spawn(a_critical ? "SpellCriticalHitParticle" : "SpellHitParticle", a_position);
	}

	public static void SpawnSpitHitParticle(Vector3 a_position)
	{
		Spawn("SpitHitParticle", a_position);
	}
}
