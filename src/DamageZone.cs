using UnityEngine;

/// <summary>
/// A trigger that hurts the characters who touch it: those at odds with its source, or with
/// the enemies when it has none.
/// </summary>
public class DamageZone : MonoBehaviour
{
	private const int STAGGER = 20;
	private const float HIT_TIME = 0.2f;

	public DamageType m_damageType = DamageType.DAMAGE_Slime;

	private int m_damage;
	private Character m_source;
	private SoundType? m_hitSound;

	void OnTriggerEnter(Collider a_other)
	{
		Character character = a_other.transform.root.GetComponent<Character>();
		int faction = m_source != null ? m_source.Faction : FactionManager.Faction.FACTION_Enemy;
		if (character == null || character.Faction == faction)
		{
			return;
		}
		character.TakeDamage(m_source, m_damageType, m_damage, STAGGER, Vector3.zero, HIT_TIME);
		if (m_hitSound.HasValue)
		{
			SoundManager.PlayOneShotAudioClip(m_hitSound.Value);
		}
	}

	public int Damage
	{
		set
		{
			m_damage = value;
		}
	}

	/// <summary>
	/// Who the hits are credited to.
	/// </summary>
	public Character Source
	{
		set
		{
			m_source = value;
		}
	}

	public SoundType HitSound
	{
		set
		{
			m_hitSound = value;
		}
	}
}
