using UnityEngine;

/// <summary>
/// A breakable thing in a room, such as a pot: hits wear it down until it breaks, and then it may
/// drop loot: influence, a quarter heart or a key, more often for heroes whose attachments
/// scavenge. A launch throws it instead: it breaks on the first foe it meets, hurting it, or when
/// its flight is over.
/// </summary>
public class DynamicObject : MonoBehaviour
{
	private const float LOOT_CHANCE = 0.5f;
	private const int INFLUENCE = 3;
	private const int THROWN_DAMAGE = 50;
	private const float FLIGHT_TIME = 1.5f;

	public int m_health = 1;

	private Player m_thrower;

	/// <summary>
	/// a_thrower's launch sends the pot off at a_velocity.
	/// </summary>
	public void Launch(Player a_thrower, Vector3 a_velocity)
	{
		m_thrower = a_thrower;
		gameObject.AddComponent<Rigidbody>().velocity = a_velocity;
		Invoke("Shatter", FLIGHT_TIME);
	}

	void OnTriggerEnter(Collider a_other)
	{
		Character character = a_other.transform.root.GetComponent<Character>();
		if (m_thrower != null && character != null && FactionManager.IsEnemy(m_thrower, character))
		{
			// The thrower's attachments make his pots hit harder.
			int damage = Mathf.RoundToInt(THROWN_DAMAGE * (1.0f + m_thrower.AttachmentsTotal(attachment => attachment.PotDamageBoost())));
			character.TakeDamage(m_thrower, DamageType.DAMAGE_Pot, damage, 0, GetComponent<Rigidbody>().velocity, 0.25f);
			Shatter();
		}
	}

	private void Shatter()
	{
		TakeDamage(m_health, Vector3.zero);
	}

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
