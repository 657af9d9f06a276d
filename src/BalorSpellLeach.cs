using UnityEngine;

/// <summary>
/// Homing projectile that heads toward one target and gives it mana when it touches it.
/// </summary>
public class BalorSpellLeach : MonoBehaviour
{
	private const float MOVE_SPEED = 60;
	private Character m_target;
	private int m_manaGain;

	/// <summary>
	/// Initialize the specified a_target and a_manaGain.
	/// Sets the target and mana restored by the spell.
	/// </summary>
	/// <param name="a_target">A_target.</param>
	/// <param name="a_manaGain">A_mana gain.</param>
	public void Initialize(Character a_target, int a_manaGain)
	{
		m_target = a_target;
		m_manaGain = a_manaGain;
	}

	/// <summary>
	/// Late update this instance.
	/// Moves the object determines the direction and distance to the target and moves it. It is move imporant, 
	/// generally, that velocity and speed is also handled if the collider has a rigidbody but in this instance the 
	/// collider has its IsTrigger flag set to true to prevent collision.
	/// </summary>
	void LateUpdate()
	{
		if (m_target != null)
		{
			// A normalized direction gives a constant 60 units per second toward the centre of the
			// target's bounds, whatever the distance.
			transform.Translate((m_target.collider.bounds.center - transform.position).normalized * MOVE_SPEED * Time.deltaTime);
		}
	}

	/// <summary>
	/// Called automatically by Unity on Trigger collision.
	/// If a_collider collides with the Spell Leach's target then the target is given mana and the spell animations
	/// are set to not loop so that they play and are cleaned up when finished after the collider is destroyed.
	/// </summary>
	/// <param name="a_collider">A_collider.</param>
	void OnTriggerEnter(Collider a_collider)
	{
		Character character = a_collider.GetComponent<Character>();
		if (character != null && character == m_target)
		{
			// Mana is capped at the total max, so 90 + 20 with a cap of 100 gives 100.
			character.CurrentMana = Mathf.Min(character.GetTotalMaxMana(), character.CurrentMana + m_manaGain);

			// The collider is removed at once so the gain cannot fire twice while the particles
			// fade out.
			Destroy(this.collider);
			float animationTime = 0;
			ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem system in systems)
			{
				system.loop = false;
				// Destruction waits for the longest system to finish; duration 1 with lifetime 0.5
				// keeps the object for 1.5 s.
				if (system.duration + system.startLifetime > animationTime)
				{
					animationTime = system.duration + system.startLifetime;
				}
			}
			Destroy(this.gameObject, animationTime);
		}
	}
}
