/*
 * When a player touches this trigger outside a room transition, it trades the player's health for
 * influence. It knocks the player back from the altar's centre, takes 100 health, adds influence
 * capped at 999, and plays sound and particles. Each touch sets m_activated and has a small chance
 * to drop loot and set m_shouldDestroy. AgniRoom.Update polls both flags to show messages and hide
 * the altar.
 */
using UnityEngine;

public class AgniAltar : MonoBehaviour
{
	private const int INFLUENCE_GAIN = 40;

	public bool m_activated;
	/// <summary>
	/// Knockback strength, reassigned on every touch: 50 for Theseus and 100 for any other player.
	/// </summary>
	private float m_launchForce = 100f;
	
	public bool m_shouldDestroy;

	private GameManager m_gameManager;

	private AudioSource m_fireSFX;

	private void Awake()
	{
		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

		if(m_fireSFX == null)
		{
			m_fireSFX = SoundManager.PlayInterruptibleAudioClip(SoundType.SOUND_FireBurnning);
			if(m_fireSFX != null)
				m_fireSFX.loop = true;
		}
	}
		
	private void OnTriggerEnter(Collider a_collider)
	{
		Player player = a_collider.GetComponent<Player>();

		if(player!= null && m_gameManager.State != GameManager.GameState.STATE_Transitioning)
		{
			if(player is Theseus)
			{
				m_launchForce = 50f;
			}
			else
			{
				m_launchForce = 100f;
			}

			// Unit vector from the altar to the player, so the impulse passed to TakeDamage pushes
			// the player away from the altar, at 50 or 100 along that direction.
			Vector3 launchAngle = (player.transform.position - transform.position).normalized;

			// Damage the player.
			player.AdjustHealth(-100);
			player.TakeDamage(null, DamageType.DAMAGE_None, 0, 0, launchAngle * m_launchForce, 0.25f, true, true);

			// Give the player influence.
			Player.CurrentInfluence = Mathf.Min(999, Player.CurrentInfluence + INFLUENCE_GAIN);

			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AgniExplosion);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_InfluencePickup, 0.3f);

			ParticleManager.SpawnAgniExplosionParticle(transform.position + Vector3.up * 3);

			// Kill the altar permanently if possible.
			if(Random.Range(0f, 1f) <= 0.025f)
			{
				// Reached on about one touch in 40. The burning loop's AudioSource is destroyed
				// here because AgniRoom hides the altar on its next Update.
				ParticleManager.SpawnItemPoofParticle(transform.position);
				LootManager.GetAgni(transform.position, false, false);
				Destroy(m_fireSFX);

				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
				m_shouldDestroy = true;
			}

			m_activated = true;
		}
	}
}
