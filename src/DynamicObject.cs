using UnityEngine;

/// <summary>
/// A breakable thing in a room, such as a pot: hits wear it down until it breaks, and then it may
/// drop loot: influence, a quarter heart or a key, more often for heroes whose attachments
/// scavenge.
/// </summary>
public class DynamicObject : MonoBehaviour
{
	private const float LOOT_CHANCE = 0.5f;
	private const int INFLUENCE = 3;

	public int m_health = 1;

	public void TakeDamage(int a_damage, Vector3 a_momentum)
	{
		if (m_health <= 0)
		{
			return;
		}
		m_health -= a_damage;
		if (m_health <= 0)
		{
			ParticleManager.SpawnPotBreakParticle(transform.position);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BreakPot);
			DropLoot();
			Destroy(gameObject);
		}
	}

	private void DropLoot()
	{
		float chance = LOOT_CHANCE;
		foreach (GameObject player in GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().ActivePlayers)
		{
			if (player != null)
			{
				chance += player.GetComponent<Player>().AttachmentsTotal(attachment => attachment.PotDropRateBuff());
			}
		}
		if (Random.Range(0.0f, 1.0f) >= chance)
		{
			return;
		}
		switch (Random.Range(0, 3))
		{
			case 0:
				LootManager.GetInfluence(transform.position, INFLUENCE);
				break;
			case 1:
				LootManager.GetQuarterHeart(transform.position, true, true);
				break;
			default:
				LootManager.GetKey(transform.position, true, true);
				break;
		}
	}
}
