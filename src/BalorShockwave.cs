using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ground wave that travels horizontally from its source and hits each enemy character at most once
/// during its life.
/// </summary>
public class BalorShockwave : MonoBehaviour
{
	private const float MOVE_SPEED = 45.0f;	// The distance shockwaves travel per second.
	private const float WAVE_HEIGHT = 4.0f;	// The height of the shockwave collision sphere.
	private Character m_source;				// The character that caused this Shockwave to spawn.
	private float m_direction;				// The horizontal direction this Shockwave is moving.
	private List<Character> m_hitList;		// The characters that have been hit by this Shockwave.

	/// <summary>
	/// Assigns the shockwave the tag "CleanUp".
	/// </summary>
	void Awake()
	{
		gameObject.tag = "CleanUp";
	}

	/// <summary>
	/// Initializes the specified shockwave.
	/// Sets the shockwave's source, determines the direction it moves, and calls
	/// MoveProjectile and sets a timer to destroy it depending on a_lifetime.
	/// </summary>
	/// <param name="a_source">The source of the shockwave.</param>
	/// <param name="a_lifetime">A_lifetime.</param>
	public void Initialize(Character a_source, float a_lifetime)
	{
		m_source = a_source;
		// Forward is cast to a float sign, so it is taken to be +1 or -1 and the wave moves along
		// the source's facing at the moment it spawns.
		m_direction = (float)m_source.Forward;
		m_hitList = new List<Character>();
		StartCoroutine("MoveProjectile");

		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BalorShockwave);
		Destroy(gameObject, a_lifetime);
	}

	/// <summary>
	/// Moves the shockwave horizontally and handles collision.
	/// Repeatedly Translates the shockwave object in the direction set in initialize at MOVE_SPEED per second. After a
	/// short delay it spawns shockwave particles and checks for hits with ColliderSpheres at a height located above the
	/// ground that is set by WAVE_HEIGHT. Checks characters hit against m_hitList to prevent multiple hits with one
	/// Shockwave.
	/// </summary>
	IEnumerator MoveProjectile()
	{
		float timer = 0;
		while(true)
		{
			transform.Translate(Vector3.right * m_direction * MOVE_SPEED * Time.deltaTime);

			timer += Time.deltaTime;
			// timer is never reset, so after the first 0.1 s particles and hit checks run on every
			// frame.
			if (timer >= 0.1f)
			{
				ParticleManager.SpawnBalorShockwave(transform.position, null);

				// A sphere of diameter WAVE_HEIGHT is centred at half height, covering from ground
				// level up to 4 units.
				Collider[] hits = Physics.OverlapSphere(transform.position + Vector3.up * WAVE_HEIGHT/2, WAVE_HEIGHT/2);
				foreach(Collider hit in hits)
				{
					Character character = hit.collider.GetComponent<Character>();
					// m_source can be destroyed while the wave is still moving, and after that
					// hits are skipped; m_hitList stops a character from taking damage again on
					// later frames.
					if(character != null && m_source != null && FactionManager.IsEnemy(m_source, character) && !m_hitList.Contains(character))
					{
						m_hitList.Add(character);

						SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BalorShockwaveHit);
						character.TakeDamage(
							m_source, 
							DamageType.DAMAGE_BalorShockwave, 
							m_source.GetTotalMeleePower(), 
							0, 
							Vector3.zero, 
							0.25f,
							true,
							true
						);
					}
				}
			}
			yield return null;
		}
	}
}
