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

	public static void SpawnEnemyPoofParticle(Vector3 a_position)
	{
		Spawn("EnemyPoofParticle", a_position);
	}

	public static void SpawnItemPoofParticle(Vector3 a_position)
	{
		Spawn("ItemPoofParticle", a_position);
	}

	public static void SpawnAgniExplosionParticle(Vector3 a_position)
	{
		Spawn("AgniExplosionParticle", a_position);
	}

	public static void SpawnTurretBounceSpellImpact(Vector3 a_position)
	{
		Spawn("TurretBounceSpellImpact", a_position);
	}

	public static void SpawnPotBreakParticle(Vector3 a_position)
	{
		Spawn("PotBreakParticle", a_position);
	}

	/// <summary>
	/// The spit's trail, which follows a_spit until it is let go.
	/// </summary>
	public static GameObject SpawnSpitParticle(GameObject a_spit)
	{
		return Attach("FX_SpitParticle", a_spit);
	}

	/// <summary>
	/// The glow of a power attack charging, on a_point until it is destroyed.
	/// </summary>
	public static GameObject SpawnWeaponChargeUpParticle(GameObject a_point)
	{
		return Attach("WeaponChargeUpParticle", a_point);
	}

	/// <summary>
	/// The glow of a fully charged power attack, on a_point until it is destroyed.
	/// </summary>
	public static GameObject SpawnWeaponChargeFullParticle(GameObject a_point)
	{
		return Attach("WeaponChargeFullParticle", a_point);
	}

	private static GameObject Attach(string a_name, GameObject a_parent)
	{
		GameObject effect = new GameObject(a_name);
		effect.transform.position = a_parent.transform.position;
		effect.transform.parent = a_parent.transform;
		return effect;
	}

	/// <summary>
	/// A trail let go of its object fades out.
	/// </summary>
	public static void KillParticleTrail(GameObject a_trail)
	{
		Object.Destroy(a_trail, PARTICLE_LIFETIME);
	}
}
