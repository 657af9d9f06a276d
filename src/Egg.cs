using UnityEngine;

/// <summary>
/// A sister's egg: when its hatch timer is up it hatches what it holds, an ally fly or a poison
/// cloud, on its faction's side.
/// </summary>
public class Egg : MonoBehaviour
{
	private const float POISON_RADIUS = 4.0f;
	private const float POISON_RATE = 0.5f;
	private const int POISON_DAMAGE = 10;
	private const float POISON_TIME = 3.0f;

	/// <summary>
	/// The enemy it hatches, or none for a poison cloud.
	/// </summary>
	public GameObject m_hatchling;
	public float m_hatchTimer = 3.0f;

	private int m_eggFaction = FactionManager.Faction.FACTION_Enemy;

	void Update()
	{
		m_hatchTimer -= Time.deltaTime;
		if (m_hatchTimer > 0.0f)
		{
			return;
		}
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_EggBreak);
		if (m_hatchling != null)
		{
			Character hatchling = (Instantiate(m_hatchling, transform.position, Quaternion.identity) as GameObject).GetComponent<Character>();
			hatchling.Faction = m_eggFaction;
			hatchling.MapIcon.GetComponent<MinimapIcon>().Type = m_eggFaction == FactionManager.Faction.FACTION_Enemy ? MinimapIcon.IconType.ICON_Enemy : MinimapIcon.IconType.ICON_Ally;
		}
		else
		{
			ParticleManager.SpawnSerketPoisonCloud(transform.position);
			foreach (Collider near in Physics.OverlapSphere(transform.position, POISON_RADIUS))
			{
				Character character = near.GetComponent<Character>();
				if (character != null && character.Faction != m_eggFaction)
				{
					character.GivePoisonDOTEffect(POISON_RATE, POISON_DAMAGE, POISON_TIME);
				}
			}
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// The side what hatches is on.
	/// </summary>
	public int EggFaction
	{
		set
		{
			m_eggFaction = value;
		}
	}
}
