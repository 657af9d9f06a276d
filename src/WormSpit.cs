/*
 * Runs a projectile thrown by an enemy character. It can be a spit, bomb, fire bomb, rock or pot.
 * LaunchSpit applies the launch force. OnTriggerEnter uses the projectile type to decide which
 * contacts count. HandleHit plays that type's impact effect, detaches particle trails and destroys
 * the object 0.01 seconds later. m_hitRegistered lets each impact effect run once even if triggers
 * repeat before destruction. Caster must be set, because character damage is skipped when the
 * caster is null.
 */
using UnityEngine;

public class WormSpit : MonoBehaviour
{
	/// <summary>
	/// Start adds 25 to this during the Ghat boss fight, and LaunchSpit multiplies it by its
	/// multiplier.
	/// </summary>
	public int m_spitDamage;
	public int m_spitStagger;
	/// <summary>
	/// Used only by bomb hits, as the overlap sphere's radius and as the knockback and explosion
	/// force.
	/// </summary>
	public int m_explosionRadius;
	public int m_explosionPower;
	/// <summary>
	/// A fire bomb creates m_spawnAmount copies of this, and each copy needs a Fire component in
	/// its children.
	/// </summary>
	public GameObject ObjectSpawn;
	public int m_spawnAmount;
	public ProjectileType m_type;

	private Character m_caster;
	private Vector3 m_direction;
	private float m_magnitude;
	private bool m_impulse;
	private GameObject m_spitParticle;
	private bool m_hitRegistered;
	
	private void Start()
	{
		m_hitRegistered = false;
		
		// Only spit types get a spit particle; HandleSpitHit skips its effect when there is none.
		if((m_type).IsSpit())
		{
			m_spitParticle = ParticleManager.SpawnSpitParticle(gameObject);	
		}
		
		if(StoryManager.GetAstralBoss() == BossType.BOSS_Ghat)
		{
			// The order against LaunchSpit matters: a base of 10 with multiplier 2 gives 45 if
			// LaunchSpit ran first, and 70 if Start ran first.
			m_spitDamage += 25;
		}
	}
	
	/// <summary>
	/// Checks run in this order: characters, dynamic objects, miscellaneous, seasonal. Each branch
	/// that handles the contact returns, which skips the later checks.
	/// </summary>
	private void OnTriggerEnter(Collider a_hit)
	{
		if(m_type.HitsCharacters())
		{
			if(a_hit.transform.CompareTag("Player") || a_hit.transform.CompareTag("Enemy"))
			{
				// A character collider with a Character on its root always ends the checks here. A
				// friendly contact is ignored, and it is not treated as a miscellaneous hit.
				if(a_hit.transform.root.GetComponent<Character>())
				{
					if(m_caster != null && FactionManager.IsEnemy(m_caster, a_hit.transform.root.GetComponent<Character>()))
					{
						// HandleHit only schedules destruction, so the damage below still applies.
						HandleHit();
					
						a_hit.transform.root.GetComponent<Character>().TakeDamage(this, DamageType.DAMAGE_GenericProjectile, 
							m_spitDamage, m_spitStagger, Vector3.zero, 0.25f, true, true);
						
						if(m_type == ProjectileType.PROJECTILE_WormSpit)
						{
							SoundManager.PlayOneShotAudioClip(SoundType.SOUND_WormSpitHit);
						}
					}
					
					return;
				}
			}
		}
		
		if(m_type.HitsDynamicObjects())
		{
			if(a_hit.transform.CompareTag("DynamicObject"))
			{
				if(a_hit.transform.GetComponent<DynamicObject>())
				{
					a_hit.transform.GetComponent<DynamicObject>().TakeDamage(m_spitDamage, Vector3.zero);
					
					HandleHit();
					return;
				}
			}
		}
		
		if(m_type.HitsMiscellaneous())
		{
			// Any other collider counts here, except stun rings, enemy colliders and objects on
			// the interactive layer.
			if(!a_hit.transform.CompareTag("StunRing") && !a_hit.transform.CompareTag("EnemyCollider") && a_hit.gameObject.layer != Layer.InteractiveObjects)
			{
				HandleHit();
				return;
			}
		}

		if(m_type.HitsSeasonal())
		{
			if(a_hit.transform.CompareTag("Seasonal"))
			{
				HandleHit();
			}
		}
	}

	public void LaunchSpit(Vector3 a_direction, float a_magnitude, bool a_impulse, int a_dmgMultiplier = 1)
	{
		// Cancels a KillSelf already scheduled on this object, such as one set by HandleHit.
		CancelInvoke("KillSelf");
		
		// The multiplier compounds on each call, so two launches with 2 give four times the
		// damage.
		m_spitDamage = m_spitDamage * a_dmgMultiplier;
		m_direction = a_direction;
		m_magnitude = a_magnitude;
		m_impulse = a_impulse;
		
		if(m_impulse)
		{
			// An impulse changes velocity at once; the else branch applies an ordinary force for
			// the current physics step.
			rigidbody.AddForce(m_direction * m_magnitude, ForceMode.Impulse);
		}
		else
		{
			rigidbody.AddForce(m_direction * m_magnitude);
		}
	}
	
	private void HandleHit()
	{
		// A type not listed here gets no impact effect but still loses its trails and is
		// destroyed.
		switch(m_type)
		{
		case ProjectileType.PROJECTILE_BruteBomb:
			HandleBombHit();
			break;
		case ProjectileType.PROJECTILE_FireBomb:
			HandleFirebombHit();
			break;
		case ProjectileType.PROJECTILE_WormSpit:
		case ProjectileType.PROJECTILE_FlySpit:
			HandleSpitHit();
			break;
		case ProjectileType.PROJECTILE_BruteRock:
		case ProjectileType.PROJECTILE_DissolvePot:
			HandleRockHit();
			break;
		}
		
		// Check for any particle children and remove trails
		for(int i = transform.childCount - 1; i >= 0; i--)
		{
			if(transform.GetChild(i).name.Contains("FX_"))
			{
				ParticleManager.KillParticleTrail(transform.GetChild(i).gameObject);
				transform.GetChild(i).parent = null;
			}
		}
		
		Invoke("KillSelf", 0.01f);
	}
	
	private void HandleBombHit()
	{
		if(!m_hitRegistered)
		{
			m_hitRegistered = true;
			
			Vector3 explosionPos = transform.position;
			Collider[] colliders = Physics.OverlapSphere(explosionPos, m_explosionRadius);
			
			ParticleManager.SpawnAgniExplosionParticle(explosionPos);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BarrelExplode);
			
			foreach(Collider hit in colliders)
			{
				// Damage goes only to enemies of the caster, but the rigidbody and dynamic-object
				// effects below reach every collider in range.
				if(hit.transform.GetComponent<Character>() && m_caster != null && 
					FactionManager.IsEnemy(m_caster, hit.transform.GetComponent<Character>()))
				{
					Vector3 charPos = hit.transform.position;
					// Knockback is measured from a point 5 units below the explosion.
					Vector3 force = charPos - (explosionPos - new Vector3(0, 5, 0));
					
					// With the explosion at the origin and a character at (3,0,0), force is
					// (3,5,0), about (0.51,0.86,0) once normalized, then scaled by
					// m_explosionPower.
					hit.transform.GetComponent<Character>().TakeDamage(this, DamageType.DAMAGE_FlamingProjectile, 
						m_spitDamage, 0, force.normalized * m_explosionPower, 0.25f, true, true);
				}
				
				if(hit.rigidbody)
				{
					// The upwards modifier of 5 lifts objects as well as pushing them out.
					hit.rigidbody.AddExplosionForce(m_explosionPower, explosionPos, m_explosionRadius, 5.0F, ForceMode.Impulse);
				}
				
				if(hit.transform.GetComponent<DynamicObject>())
				{
					hit.transform.GetComponent<DynamicObject>().TakeDamage(m_spitDamage, Vector3.zero);
				}
			}
		}
	}
	
	private void HandleFirebombHit()
	{
		if(!m_hitRegistered)
		{
			m_hitRegistered = true;
			
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BreakPot);
			ParticleManager.SpawnPotBreakParticle(transform.position);
			
			Vector3 pos = transform.position;
			GameObject newObject;
			// Integer division centres odd counts. A count of 3 starts at -6 and places fires at
			// x-6, x and x+6. A count of 4 starts at -12 and places them at x-12 through x+6.
			float spawnPos = -6.0f * (m_spawnAmount / 2);
			
			for(int i = 0; i < m_spawnAmount; ++i)
			{
				// Every fire sits one unit above the hit, with z fixed at 0.
				newObject = Instantiate(ObjectSpawn, new Vector3(pos.x + spawnPos, pos.y + 1, 0), Quaternion.identity) as GameObject;
				newObject.GetComponentInChildren<Fire>().FireDuration = 5.0f;
				spawnPos += 6.0f;
			}
		}
	}

	private void HandleSpitHit()
	{	
		if(!m_hitRegistered)
		{
			m_hitRegistered = true;
			
			// Without a spit particle, no hit particle or sound plays.
			if(m_spitParticle != null)
			{
				m_spitParticle.transform.parent = null;
				ParticleManager.KillParticleTrail(m_spitParticle);
				ParticleManager.SpawnSpitHitParticle(transform.position);
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_WormSpitHit);
			}
		}
	}
	
	private void HandleRockHit()
	{	
		if(!m_hitRegistered)
		{
			m_hitRegistered = true;
			
			ParticleManager.SpawnPotBreakParticle(transform.position);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BreakPot);
		}
	}
	
	/// <summary>
	/// Called only by name through Invoke, which LaunchSpit can cancel.
	/// </summary>
	private void KillSelf()
	{
		Destroy(gameObject);
	}
	
	public Character Caster
	{
		get { return m_caster; }
		set { m_caster = value; }
	}
	
	/// <summary>
	/// Setting Direction, Magnitude or Impulse applies no force; only LaunchSpit pushes the
	/// rigidbody.
	/// </summary>
	public Vector3 Direction
	{
		get { return m_direction; }
		set { m_direction = value; }
	}
	
	public float Magnitude
	{
		get { return m_magnitude; }
		set { m_magnitude = value; }
	}
	
	public bool Impulse
	{
		get { return m_impulse; }
		set { m_impulse = value; }
	}
}
