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

	/// <summary>
	/// A melee blow landing, in a god's look where an aspect gives one.
	/// </summary>
	public static void SpawnWeaponHitParticle(Vector3 a_position, Aspect.AspectType a_look)
	{
		Spawn(a_look == Aspect.AspectType.ASPECT_Invalid ? "WeaponHitParticle" : "WeaponHitParticle" + a_look, a_position);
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
	/// <summary>
	/// The effects the gods' gifts show where they act; each fades after a while.
	/// </summary>
	public static void SpawnGranBwaHealthBoost(Vector3 a_position)
	{
		Spawn("GranBwaHealthBoost", a_position);
	}

	public static void SpawnHachimanDodgeEffect(Vector3 a_position)
	{
		Spawn("HachimanDodgeEffect", a_position);
	}

	public static void SpawnHermesWeapon(Vector3 a_position)
	{
		Spawn("HermesWeapon", a_position);
	}

	public static void SpawnHideShitParticle(Vector3 a_position)
	{
		Spawn("HideShitParticle", a_position);
	}

	public static void SpawnKaliAvoidDeathParticle(Vector3 a_position)
	{
		Spawn("KaliAvoidDeathParticle", a_position);
	}

	public static void SpawnKamohoCompass(Vector3 a_position)
	{
		Spawn("KamohoCompass", a_position);
	}

	public static void SpawnKamohoKill(Vector3 a_position)
	{
		Spawn("KamohoKill", a_position);
	}

	public static void SpawnLughHitParticle(Vector3 a_position)
	{
		Spawn("LughHitParticle", a_position);
	}

	public static void SpawnOsirisGetSpirit(Vector3 a_position)
	{
		Spawn("OsirisGetSpirit", a_position);
	}

	public static void SpawnSerketPoisonCloud(Vector3 a_position)
	{
		Spawn("SerketPoisonCloud", a_position);
	}

	public static void SpawnSkadiBreathParticle(Vector3 a_position)
	{
		Spawn("SkadiBreathParticle", a_position);
	}

	public static void SpawnSmallPoof(Vector3 a_position)
	{
		Spawn("SmallPoof", a_position);
	}

	public static void SpawnTameAgniExplosionParticle(Vector3 a_position)
	{
		Spawn("TameAgniExplosionParticle", a_position);
	}

	public static void SpawnTiamatBreathParticle(Vector3 a_position)
	{
		Spawn("TiamatBreathParticle", a_position);
	}

	public static void SpawnTiamatPlayerWave(Vector3 a_position)
	{
		Spawn("TiamatPlayerWave", a_position);
	}

	public static void SpawnTlalocRainImpact(Vector3 a_position)
	{
		Spawn("TlalocRainImpact", a_position);
	}

	public static void SpawnZephyrusBreathParticle(Vector3 a_position)
	{
		Spawn("ZephyrusBreathParticle", a_position);
	}

	public static void SpawnZephyrusKnockupEffectEnemy(Vector3 a_position)
	{
		Spawn("ZephyrusKnockupEffectEnemy", a_position);
	}

	public static void SpawnZephyrusKnockupEffectPlayer(Vector3 a_position)
	{
		Spawn("ZephyrusKnockupEffectPlayer", a_position);
	}

	/// <summary>
	/// The trails that follow a spell's projectile as long as it flies.
	/// </summary>
	public static void SpawnChaosTrail(GameObject a_projectile)
	{
		Attach("ChaosTrail", a_projectile);
	}

	public static void SpawnItzliTrail(GameObject a_projectile)
	{
		Attach("ItzliTrail", a_projectile);
	}

	public static void SpawnLughSpellTrail(GameObject a_projectile)
	{
		Attach("LughSpellTrail", a_projectile);
	}

	public static void SpawnOsirisTrail(GameObject a_projectile)
	{
		Attach("OsirisTrail", a_projectile);
	}

	public static void SpawnSerketTrail(GameObject a_projectile)
	{
		Attach("SerketTrail", a_projectile);
	}

	public static void SpawnShamashSpellTrail(GameObject a_projectile)
	{
		Attach("ShamashSpellTrail", a_projectile);
	}

	public static void SpawnSkadiTrail(GameObject a_projectile)
	{
		Attach("SkadiTrail", a_projectile);
	}

	public static void SpawnHermesWings(GameObject a_projectile, SpellMovement a_spell)
	{
		Attach("HermesWings", a_projectile);
	}

	public static void SpawnLeftKamohoTrail(GameObject a_projectile, SpellMovement a_spell)
	{
		Attach("LeftKamohoTrail", a_projectile);
	}

	public static void SpawnRightKamohoTrail(GameObject a_projectile, SpellMovement a_spell)
	{
		Attach("RightKamohoTrail", a_projectile);
	}

	public static void SpawnLeftTiamatTrail(GameObject a_projectile, SpellMovement a_spell)
	{
		Attach("LeftTiamatTrail", a_projectile);
	}

	public static void SpawnRightTiamatTrail(GameObject a_projectile, SpellMovement a_spell)
	{
		Attach("RightTiamatTrail", a_projectile);
	}

	public static void SpawnZephyrusTrail(GameObject a_projectile, int a_facing)
	{
		Attach("ZephyrusTrail", a_projectile);
	}

	/// <summary>
	/// Effects that stay on a character or thing a_on.
	/// </summary>
	public static void SpawnItzliImmuneParticle(Vector3 a_position, GameObject a_on, bool a_follow)
	{
		GameObject effect = Spawn("ItzliImmuneParticle", a_position);
		if (a_follow)
		{
			effect.transform.parent = a_on.transform;
		}
	}

	public static void SpawnRaijinLightning(Vector3 a_position, GameObject a_on)
	{
		Spawn("RaijinLightning", a_position).transform.parent = a_on.transform;
	}

	public static void SpawnShamashBreathParticle(Vector3 a_position, GameObject a_on)
	{
		Spawn("ShamashBreathParticle", a_position).transform.parent = a_on.transform;
	}

	/// <summary>
	/// Lyssa's buff over a head, there until it is let go.
	/// </summary>
	public static GameObject SpawnLyssaBreathBuff(Vector3 a_position, GameObject a_on)
	{
		GameObject buff = Attach("LyssaBreathBuff", a_on);
		buff.transform.position = a_position;
		return buff;
	}

	public static void SpawnBalorShockwave(Vector3 a_position, Transform a_parent)
	{
		Spawn("BalorShockwave", a_position).transform.parent = a_parent;
	}

	public static void SpawnKaliWeaponLeft(Vector3 a_position, Transform a_parent)
	{
		Spawn("KaliWeaponLeft", a_position).transform.parent = a_parent;
	}

	public static void SpawnKaliWeaponRight(Vector3 a_position, Transform a_parent)
	{
		Spawn("KaliWeaponRight", a_position).transform.parent = a_parent;
	}

	/// <summary>
	/// The runes that burst where Balor's eye casts; the caster places them.
	/// </summary>
	public static GameObject SpawnBalorCastBurstParticle()
	{
		return new GameObject("BalorCastBurstParticle");
	}

	/// <summary>
	/// Effects that are things in the world: they carry the component that does their work.
	/// </summary>

	public static GameObject SpawnGranBwaSpell(Vector3 a_position)
	{
		return Object.Instantiate(Resources.Load("AspectObjects/GranBwaSpell"), a_position, Quaternion.identity) as GameObject;
	}

	public static GameObject SpawnGranBwaWeapon(Vector3 a_position)
	{
		return Object.Instantiate(Resources.Load("AspectObjects/GranBwaWeapon"), a_position, Quaternion.identity) as GameObject;
	}

	public static GameObject SpawnTlalocPlayerRain(Vector3 a_position)
	{
		return Object.Instantiate(Resources.Load("AspectObjects/TlalocPlayerRain"), a_position, Quaternion.identity) as GameObject;
	}

	/// <summary>
	/// Shiva's laser, from its base to its end, there until it is destroyed.
	/// </summary>
	public static GameObject SpawnShivaLaserBaseParticle(Vector3 a_position)
	{
		GameObject laser = new GameObject("ShivaLaserBaseParticle");
		laser.transform.position = a_position;
		return laser;
	}

	public static GameObject SpawnShivaLaserEndParticle(Vector3 a_position)
	{
		GameObject laser = new GameObject("ShivaLaserEndParticle");
		laser.transform.position = a_position;
		return laser;
	}

	public static GameObject SpawnZephyrusPushParticle(Vector3 a_position)
	{
		return Spawn("ZephyrusPushParticle", a_position);
	}

	/// <summary>
	/// The story's pillar of light stays until the scene goes, as the story moves it for as long
	/// as it plays.
	/// </summary>
	public static GameObject SpawnStoryBeacon(Vector3 a_position)
	{
		GameObject beacon = new GameObject("StoryBeacon");
		beacon.transform.position = a_position;
		return beacon;
	}
}
