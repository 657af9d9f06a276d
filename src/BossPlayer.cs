using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hero met as the winter's boss. He fights as his hero does, closing in with his weapon, and
/// every while uses his special attack: a hero's own is a dash along the floor to the far one of
/// the room's dash marks, striking every hero on the trail it leaves. The kinds that have another
/// use the room's marks for it, which the room hands over after its dialogue.
/// </summary>
public class BossPlayer : Enemy
{
	private const float SPECIAL_TIME = 6.0f;
	private const float DASH_SPEED = 30.0f;
	private const float TRAIL_TIME = 1.5f;
	private const float TRAIL_HEIGHT = 2.0f;
	private const string FIRE = "Particle/Fire";

	private float m_specialTimer;

	public float DashTrailLeftPosition { get; set; }
	public float DashTrailBottomPosition { get; set; }
	public float DashTrailRightPosition { get; set; }

	protected override void Awake()
	{
		base.Awake();
		m_isBoss = true;
	}

	void Update()
	{
		if (m_gameManager.State != GameManager.GameState.STATE_Active || CurrentHealth <= 0)
		{
			return;
		}
		m_specialTimer += Time.deltaTime;
		if (m_specialTimer >= SPECIAL_TIME)
		{
			m_specialTimer = 0.0f;
			Special();
		}
	}

	/// <summary>
	/// The kind's special attack.
	/// </summary>
	protected virtual void Special()
	{
		StartCoroutine(DashTrail());
	}

	/// <summary>
	/// Dashes to the farther dash mark; the trail from where he started to where he is strikes each
	/// hero on the floor in it once, until it fades.
	/// </summary>
	private IEnumerator DashTrail()
	{
		float from = transform.position.x;
		float to = from - DashTrailLeftPosition < DashTrailRightPosition - from ? DashTrailRightPosition : DashTrailLeftPosition;
		List<GameObject> struck = new List<GameObject>();
		for (float time = 0.0f; time < Mathf.Abs(to - from) / DASH_SPEED + TRAIL_TIME; time += Time.deltaTime)
		{
			transform.position = new Vector3(Mathf.MoveTowards(transform.position.x, to, DASH_SPEED * Time.deltaTime), transform.position.y, transform.position.z);
			foreach (GameObject player in m_gameManager.ActivePlayers)
			{
				if (player == null || struck.Contains(player))
				{
					continue;
				}
				Vector3 position = player.transform.position;
				if (position.x >= Mathf.Min(from, transform.position.x) && position.x <= Mathf.Max(from, transform.position.x) &&
					position.y >= DashTrailBottomPosition && position.y <= DashTrailBottomPosition + TRAIL_HEIGHT)
				{
					struck.Add(player);
					player.GetComponent<Character>().TakeDamage(this, DamageType.DAMAGE_Melee, AttackDamage, m_attackStagger, Vector3.up * 10.0f, 0.25f);
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Midas' rain: a projectile falls from each of a_points.
	/// </summary>
	protected void Rain(Vector3[] a_points)
	{
		foreach (Vector3 point in a_points)
		{
			Throw(point, Vector3.down);
		}
	}

	/// <summary>
	/// Chulainn's fire: a fire at each of a_points.
	/// </summary>
	protected void Flames(Vector3[] a_points)
	{
		foreach (Vector3 point in a_points)
		{
			Instantiate(Resources.Load(FIRE), point, Quaternion.identity);
		}
	}

	/// <summary>
	/// Gilgamesh's rocks: from one wall's points, chosen at random, across the room.
	/// </summary>
	protected void WallRocks(Vector3[] a_leftPoints, Vector3[] a_rightPoints)
	{
		bool fromLeft = Random.Range(0, 2) == 0;
		foreach (Vector3 point in fromLeft ? a_leftPoints : a_rightPoints)
		{
			Throw(point, fromLeft ? Vector3.right : Vector3.left);
		}
	}
}
