using UnityEngine;

/// <summary>
/// The final boss's weapon, sent out while his shield is up: it idles round its path and every
/// while flies to its attack point and strikes at the nearest hero from there. Beating it, with
/// his spell and his aspect, brings his shield down.
/// </summary>
public class BossFinalWeapon : Enemy
{
	private const float IDLE_SPEED = 6.0f;
	private const float ATTACK_TIME = 4.0f;

	private Vector3[] m_path;
	private System.Action m_onLap;
	private int m_nextPoint;
	private float m_attackTimer;

	public BossFinal Boss { get; set; }

	/// <summary>
	/// Idles round a_path, calling a_onLap each time it is back at the path's start.
	/// </summary>
	public void IdleOnPath(Vector3[] a_path, System.Action a_onLap)
	{
		m_path = a_path;
		m_onLap = a_onLap;
		m_nextPoint = 0;
	}

	/// <summary>
	/// Where it strikes from: the weapon from the lowest of the boss's attack points.
	/// </summary>
	protected virtual Vector3 AttackPosition
	{
		get
		{
			return Boss.BottomItemPosition;
		}
	}

	void Update()
	{
		if (m_path == null || m_path.Length == 0 || CurrentHealth <= 0)
		{
			return;
		}
		m_attackTimer += Time.deltaTime;
		Vector3 goal = m_attackTimer >= ATTACK_TIME ? AttackPosition : m_path[m_nextPoint];
		transform.position = Vector3.MoveTowards(transform.position, goal, IDLE_SPEED * Time.deltaTime);
		if (transform.position != goal)
		{
			return;
		}
		if (m_attackTimer >= ATTACK_TIME)
		{
			m_attackTimer = 0.0f;
			Character hero = NearestHero();
			if (hero != null)
			{
				Attack(hero);
			}
		}
		else
		{
			m_nextPoint = (m_nextPoint + 1) % m_path.Length;
			if (m_nextPoint == 0)
			{
				m_onLap();
			}
		}
	}
}
