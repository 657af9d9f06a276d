using UnityEngine;

/// <summary>
/// Humbaba's frozen orb: it hangs where it was made and casts its spell at the nearest foe every
/// while.
/// </summary>
public class FrozenOrb : Enemy
{
	private const float CAST_TIME = 1.0f;
	private const float RANGE = 20.0f;

	/// <summary>
	/// The spell the orb casts.
	/// </summary>
	public GameObject m_startSpell;

	private float m_castTimer;

	void Update()
	{
		m_castTimer += Time.deltaTime;
		if (m_castTimer < CAST_TIME || m_startSpell == null)
		{
			return;
		}
		m_castTimer = 0.0f;
		Character nearest = null;
		foreach (Collider near in Physics.OverlapSphere(transform.position, RANGE))
		{
			Character character = near.GetComponent<Character>();
			if (character != null && FactionManager.IsEnemy(this, character) && character.CurrentHealth > 0 &&
				(nearest == null || (near.bounds.center - transform.position).sqrMagnitude < (nearest.collider.bounds.center - transform.position).sqrMagnitude))
			{
				nearest = character;
			}
		}
		if (nearest != null)
		{
			Spell spell = m_startSpell.GetComponent<Spell>();
			GameObject projectile = Instantiate(spell.Projectile, transform.position, Quaternion.identity) as GameObject;
			projectile.GetComponent<SpellMovement>().InitializeProjectile(this, spell.Type, nearest.collider.bounds.center - transform.position, spell.Projectile, spell, null);
		}
	}

	/// <summary>
	/// The orb's mark on the minimap.
	/// </summary>
	public GameObject MinimapIconObject
	{
		get
		{
			return MapIcon;
		}
	}
}
