using UnityEngine;
using System.Collections;

/// <summary>
/// Eye that orbits its owner and fires spells at enemies; it is visible only while the aspect or
/// the breath flag is set.
/// </summary>
public class EyeOfBalor : MonoBehaviour
{
	private const float ORBIT_SPEED = 1.0f;	// The horizontal speed at which the eye orbits around the player.
	private const float ORBIT_WIDTH = 2.0f;	// The horizontal wideth of the eye's orbit.
	private const float ORBIT_HEIGHT = 1.0f;// The vertical height of the eye's orbit.
	private const float BERSERK_LOCK_TIME = 1.0f;	// The amount of time available for locking onto a target.
	private const float BERSERK_CAST_DELAY = 0.15f;	// The time between casts of the eye's berserk spell.
	private const float BERSERK_SEARCH_RADIUS = 30.0f;	// The distance away the eye looks for possible berserk targets.

	public GameObject m_balorSpell;	// The spell the eye looses when it attacks.

	private GameManager m_gameManager;	// A reference to the game manager.
	private Character m_owner;		// The character that owns the eye object.
	private float m_orbitTime;		// The current time progressed for the eye's orbit around the character.
	private bool m_firing;			// Whether or not the eye is attacking.
	private bool m_inBerserk;		// Whether or not the eye is in berserk mode and casting repeatedly.
	private bool m_activeAspect;	// Whether or not the eye is activated by the aspect.
	private bool m_activeBreath;	// Whether or not the eye is activated by the breath attack.
	private GameObject m_castParticle;	// The particle reperesenting the eye casting a spell.

	/// <summary>
	/// Initializes the specified a_owner.
	/// Sets the owner and finds necessary game components and objects.
	/// </summary>
	/// <param name="a_owner">A_owner.</param>
	public void Initialize(Character a_owner)
	{
		m_owner = a_owner;

		m_firing = false;
		m_inBerserk = false;

		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Unsubscribed in OnDestroy, so a destroyed eye is not called by later module changes.
		m_gameManager.Level.ModuleChanged += Level_ModuleChanged;

		m_activeAspect = false;
		m_activeBreath = false;

		// The cast particle is parented with zero local offset so it follows the eye.
		m_castParticle = ParticleManager.SpawnBalorCastBurstParticle();
		m_castParticle.transform.parent = this.transform;
		m_castParticle.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Levels the module changed.
	/// Sets inBerseker and activeBreath to false to kill the eye's current attack.
	/// </summary>
	public void Level_ModuleChanged()
	{
		// Stopping by name only stops coroutines started by string, which is how Berserk and
		// CastBerserkSpells are started.
		StopCoroutine("Berserk");
		StopCoroutine("CastBerserkSpells");
		// m_inBerserk is cleared here, since CastBerserkSpells is stopped before it reaches
		// its own reset.
		m_inBerserk = false;
		m_activeBreath = false;
	}

	/// <summary>
	/// Handles updates.
	/// Every frame, check for whether or not the eye should be active and sets the eye to invisible if necessary.
	/// </summary>
	void Update()
	{
		if(!m_activeAspect && !m_activeBreath)
		{
			renderer.enabled = false;
		}
		else
		{
			renderer.enabled = true;
		}
			
	}

	/// <summary>
	/// Sets the eye active and starts its orbit around the character.
	/// </summary>
	void OnEnable()
	{
		// Stop before start so that enabling the eye again never runs two orbit loops.
		StopCoroutine("Orbit");
		StartCoroutine("Orbit");
	}

	void OnDestroy()
	{
		if (m_gameManager != null && m_gameManager.Level != null)
		{
			m_gameManager.Level.ModuleChanged -= Level_ModuleChanged;
		}
	}

	/// <summary>
	/// Every frame the eye is moved into an orbit formula.
	/// Uses the owner's position and the orbit speed, width, and height, to determine the position, and the angle
	/// alogn the orbit to determine the direction of the eye.
	/// </summary>
	/// <returns>The orbit.</returns>
	IEnumerator Orbit()
	{
		m_orbitTime = 0;

		while(true)
		{
			transform.position = transform.position.ZeroZ();
			if(!m_firing && m_owner != null)
			{
				// The sine value is taken before time advances, so the difference below says which
				// way the eye is moving horizontally this frame.
				float lastFrame = Mathf.Sin(m_orbitTime * ORBIT_SPEED);
				m_orbitTime += Time.deltaTime;
				transform.position = 
					new Vector3(
						m_owner.collider.bounds.center.x + Mathf.Sin(m_orbitTime * ORBIT_SPEED) * ORBIT_WIDTH, 
						m_owner.collider.bounds.max.y + Mathf.Sin(m_orbitTime * ORBIT_SPEED * 2) * ORBIT_HEIGHT, 
						0
				);

				if(!m_inBerserk)
				{
					// Rotation follows horizontal movement, with about -89 degrees on y when
					// moving right and 0 when moving left; during berserk the aiming code owns the
					// rotation.
					if(lastFrame - Mathf.Sin(m_orbitTime * ORBIT_SPEED) < 0)
					{
						iTween.RotateTo(
							gameObject, 
							iTween.Hash("rotation", Vector3.down * 89, 
							            "time", BERSERK_CAST_DELAY, 
							            "easetype", iTween.EaseType.easeOutCubic)
						);
					}
					else if(lastFrame - Mathf.Sin(m_orbitTime * ORBIT_SPEED) > 0)
					{
						iTween.RotateTo(
							gameObject, 
							iTween.Hash("rotation", Vector3.zero, 
							            "time", BERSERK_CAST_DELAY, 
							            "easetype", iTween.EaseType.easeOutCubic)
						);
					}
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Causes the eye to cast its spell.
	/// Sets firing to true to prevent eye movement, rotates the eye to face the cast direction, and creates and sets
	/// up the eye's spell projectile.
	/// </summary>
	/// <returns>The spell.</returns>
	/// <param name="a_direction">A_direction.</param>
	public IEnumerator CastSpell(Vector3 a_direction)
	{
		if (m_owner != null)
		{
			// m_firing stops the orbit from moving the eye during the cast delay.
			m_firing = true;
			
			if(a_direction.x > 0)
			{
				iTween.RotateTo(
					gameObject, 
					iTween.Hash("rotation", Vector3.down * 89, 
					            "time", 0.05f, 
					            "easetype", iTween.EaseType.easeOutCubic)
				);
				foreach(ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
				{
					// Vector3.Angle(left, right) is 180 degrees, so particles flip for
					// right-facing casts; left gives 0.
					system.startRotation = Mathf.Deg2Rad * Vector3.Angle(Vector3.left, Vector3.right);
					system.Play();
				}
			}
			else
			{
				iTween.RotateTo(
					gameObject, 
					iTween.Hash("rotation", Vector3.zero, 
					            "time", 0.05f, 
					            "easetype", iTween.EaseType.easeOutCubic)
				);
				foreach(ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
				{
					system.startRotation = Mathf.Deg2Rad * Vector3.Angle(Vector3.left, Vector3.left);
					system.Play();
				}
			}

			Player.SpawnProjectileParameter param = new Player.SpawnProjectileParameter(a_direction, this.transform.position, true, false);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AstralTearShooting);
			(m_owner as Player).StartCoroutine("SpawnSpellProjectiles", param);
			yield return new WaitForSeconds(BERSERK_CAST_DELAY);
			
			m_firing = false;
		}
	}//CastSpell

	/// <summary>
	/// Starts the eye berserk cycle.
	/// Berserk starts the eye casting at the closest characters within its range repeatedly for a given length and handles the eye's spawn and despawn effects.
	/// </summary>
	/// <returns>The berserk.</returns>
	/// <param name="a_length">A_length.</param>
	public IEnumerator Berserk(float a_length)
	{
		// Poof effects only play when the aspect is not already showing the eye.
		if (!ActiveFromAspect)
		{
			ParticleManager.SpawnSmallPoof(transform.position);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ItemPoofIn);
		}
		m_activeBreath = true;

		float timer = 0;
		while (timer < a_length)
		{
			timer += Time.deltaTime;

			if (m_owner != null && !m_inBerserk)
			{
				// A new cast cycle starts only once the last one has cleared m_inBerserk, so only
				// one runs at a time.
				StartCoroutine("CastBerserkSpells");
			}
			yield return null;
		}

		m_activeBreath = false;

		if (!ActiveFromAspect)
		{
			ParticleManager.SpawnSmallPoof(transform.position);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ItemPoofOut);
		}
	}

	/// <summary>
	/// Causes the eye to cast spells repeatedly.
	/// Looks for Characters within its calcualted range. If any are found it goes into a cast repeat cycle, lasting 
	/// only while a character is still within its calcualted shortest distance. After a predetermined amount of time 
	/// the cycle ends.
	/// </summary>
	/// <returns>The berserk spells.</returns>
	IEnumerator CastBerserkSpells()
	{
		m_inBerserk = true;
		
		if(m_owner != null)
		{
			// The search uses an infinite radius, so BERSERK_SEARCH_RADIUS is not applied;
			// shuffling makes the choice among enemies random.
			Collider[] hits = Physics.OverlapSphere(transform.position, Mathf.Infinity);
			hits.Shuffle();

			Character target = null;
			foreach(Collider hit in hits)
			{
				Character character = hit.GetComponent<Character>();

				if(character != null && FactionManager.IsEnemy(m_owner, character))
				{
					RaycastHit[] raycastHits = Physics.RaycastAll(transform.position, (character.collider.bounds.center-transform.position).normalized, Vector3.Distance(transform.position, character.collider.bounds.center));
					bool blocked = false;
					foreach(RaycastHit raycastHit in raycastHits)
					{
						if(raycastHit.collider.CompareTag("Seasonal") || raycastHit.collider.CompareTag("OneWay") || raycastHit.collider.tag.Contains("Boundary"))
						{
							blocked = true;
							break;
						}
					}
					// Whichever visible enemy comes last in the shuffled array becomes the target.
					if(!blocked)
					{
						target = character;
					}
				}
			}

			if(target != null)
			{
				float timer = 0;
				float delayTimer = 0;
				// Fires every 0.15 s for 1 s, about six casts, and stops early if the target or
				// owner is destroyed.
				while(timer < BERSERK_LOCK_TIME && target != null && m_owner != null)
				{
					timer += Time.deltaTime;
					delayTimer += Time.deltaTime;
					if(delayTimer >= BERSERK_CAST_DELAY && target != null && m_owner != null)
					{
						delayTimer = 0;
						
						Vector3 direction = (target.collider.bounds.center-transform.position).normalized;
						if(direction.x >= 0)
						{
							// The extra yaw of 180 or 270 degrees makes the eye face the way it is
							// firing, depending on the horizontal sign.
							transform.rotation = Quaternion.LookRotation(direction) * Quaternion.Euler(Vector3.down * 180);
						}
						else
						{
							transform.rotation = Quaternion.LookRotation(direction) * Quaternion.Euler(Vector3.down * 270);
						}
						foreach(ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
						{
							system.startRotation = Mathf.Deg2Rad * Vector3.Angle(Vector3.left, direction);
							system.Play();
						}
						
						Spell spell = m_balorSpell.GetComponent<Spell>();
						
						GameObject projectile = Instantiate(spell.Projectile, this.transform.position, Quaternion.LookRotation(direction) * spell.Projectile.transform.rotation) as GameObject;

						SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AstralTearShooting);

						// Exactly vertical directions get an extra pitch turn that depends on the
						// owner's facing.
						if(direction.Equals(Vector3.up))
						{
							projectile.transform.Rotate(Vector3.right, -90 * (int)m_owner.Forward, Space.World);
						}
						else if(direction.Equals(Vector3.down))
						{
							projectile.transform.Rotate(Vector3.right, 90 * (int)m_owner.Forward, Space.World);
						}

						if(projectile.GetComponent<SpellMovement>() != null)
						{
							projectile.GetComponent<SpellMovement>().InitializeProjectile(m_owner, spell.Type, direction, spell.Projectile, spell, null);
						}
						else
						{
							// Projectiles without SpellMovement are destroyed at once because they
							// could not move.
							Destroy(projectile);
						}
					}
					yield return null;
				}
			}
		}
		// Reached only when the coroutine runs to the end; Level_ModuleChanged clears the flag when
		// it stops the coroutine early.
		m_inBerserk = false;
	}

	/// <summary>
	/// Gets or sets a value indicating whether the eye is activated the aspect.
	/// </summary>
	/// <value><c>true</c> if the eye is activated the aspect; otherwise, <c>false</c>.</value>
	public bool ActiveFromAspect
	{
		get
		{
			return m_activeAspect;
		}
		set
		{
			m_activeAspect = value;
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether the eye is activated from the breath threw.
	/// </summary>
	/// <value><c>true</c> if the eye is activated from breath; otherwise, <c>false</c>.</value>
	public bool ActiveFromBreath
	{
		get
		{
			return m_activeBreath;
		}
		set
		{
			m_activeBreath = value;
		}
	}

}
