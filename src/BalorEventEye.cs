/*
 * Drives Balor's eye during the event. While m_canMove is set, it moves in a figure-eight around
 * its start point. While m_canFire is set, it fires a downward projectile from m_balorSpell's
 * Spell every 1.7 s. Both flags start false here, so the owning room decides when the eye moves
 * and shoots.
 */
using UnityEngine;

public class BalorEventEye : MonoBehaviour
{
	private const float ORBIT_SPEED = 1f;
	private const float ORBIT_WIDTH = 40f;
	private const float ORBIT_HEIGHT = 3f;
	private const int EYE_COLLISION_DAMAGE = 100;

	public GameObject m_balorSpell;
	public DamageZone m_eyeCollisionDamageZone;

    // Spell variables.
	private float m_castFrequency = 1.7f;
	/// <summary>
	/// Keeps counting while firing is off, so if 1.7 s have already passed, the first shot comes on
	/// the first frame firing is enabled.
	/// </summary>
	private float m_timer;

	// Movement variables.
	private float m_orbitTime;
	private Vector3 m_startPoint;

	// State variables.
	public bool m_canFire;
	public bool m_canMove;

	//----------------
	// Awake
	//----------------
	private void Awake()
	{
		m_startPoint = transform.position;
		m_eyeCollisionDamageZone.Damage = EYE_COLLISION_DAMAGE;
		m_eyeCollisionDamageZone.HitSound = SoundType.Sound_Smack;
	}

	//----------------
	// Start
	//----------------
	private void Start()
	{
		GameObject runes = ParticleManager.SpawnBalorCastBurstParticle();
		runes.transform.parent = transform;
		runes.transform.localPosition = new Vector3(0, -2f, -5f);
	}

    /////////////////////////////////////////////////////////////////////
    // Update states.
    /////////////////////////////////////////////////////////////////////

	//-------------------------
	// Update
	//-------------------------
	private void Update()
	{
		m_timer += Time.deltaTime;

	 	if(m_canFire && m_timer >= m_castFrequency)
		{
			CastSpell();
			animation.Play("EyeShoot");
	         m_timer = 0.0f;
	     }

         if(m_canMove)
         {
				m_orbitTime += Time.deltaTime;
				// x follows sin(t) and y follows sin(2t), tracing a figure-eight 80 wide and 6
				// tall around m_startPoint. For example, at t≈1.571 s x is start+40 and y is back
				// at start. z is forced to 0.
				transform.position = new Vector3(m_startPoint.x + Mathf.Sin(m_orbitTime * ORBIT_SPEED) * ORBIT_WIDTH,
					m_startPoint.y + Mathf.Sin(m_orbitTime * ORBIT_SPEED * 2f) * ORBIT_HEIGHT, 0f);
         }
	}

	//----------------
	// CastSpell
	//----------------
	private void CastSpell()
	{
		Vector3 launchDirection = Vector3.down;

		foreach(ParticleSystem particle in GetComponentsInChildren<ParticleSystem>())
		{
			// The angle between left and down is always 90 degrees, which converts to about 1.571
			// radians.
			particle.startRotation = (Mathf.PI/180.0f) * Vector3.Angle(Vector3.left, Vector3.down);
			particle.Play();
		}

		Spell spellScript = m_balorSpell.GetComponent<Spell>();	
		GameObject newProjectile = Instantiate(spellScript.Projectile, transform.position,
			Quaternion.LookRotation(launchDirection)*spellScript.Projectile.transform.rotation) as GameObject;
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AstralTearShooting);
				
		// A projectile without SpellMovement is destroyed at once.
		if(newProjectile.GetComponent<SpellMovement>() != null)
		{
			newProjectile.GetComponent<SpellMovement>().InitializeProjectile(null, spellScript.Type, launchDirection, spellScript.Projectile, spellScript, null);
		}
		else
		{
			Destroy(newProjectile);
		}
	}
}
