using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the final boss through his phases. When the room's cinematic is over he shows off, then
/// raises his shield and sends out his weapon, spell and aspect; once all three are beaten he
/// whirls through the room along his whirlwind path, striking each hero he passes, and drops his
/// shield for a while before it comes up again with new ones. ForceWait holds him between phases;
/// DisableAI stops him for good.
/// </summary>
public class AI_BossFinal : MonoBehaviour
{
	private const float WHIRLWIND_SPEED = 20.0f;
	private const float WHIRLWIND_REACH = 3.0f;
	private const float WHIRLWIND_PUSH = 20.0f;

	private BossFinal m_boss;
	private GameManager m_gameManager;
	private bool m_phaseDone;

	public bool DisableAI { get; set; }
	public bool ForceWait { get; set; }

	void Start()
	{
		m_boss = GetComponent<BossFinal>();
		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		if (!DisableAI)
		{
			StartCoroutine(Fight());
		}
	}

	private IEnumerator Fight()
	{
		m_phaseDone = false;
		m_boss.ShowOff(PhaseDone);
		while (m_gameManager.State != GameManager.GameState.STATE_Active || m_gameManager.GameStateIsLocked)
		{
			yield return null;
		}
		m_boss.CinematicDoneMessage(() => SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossFinalBossHurt));
		yield return StartCoroutine(WaitForPhase());
		yield return StartCoroutine(Phase(m_boss.SpawnShield));
		while (!DisableAI)
		{
			if (ForceWait || m_boss.SpawnedWeapon != null || m_boss.SpawnedSpell != null || m_boss.SpawnedAspect != null)
			{
				yield return null;
				continue;
			}
			yield return StartCoroutine(Whirlwind());
			yield return StartCoroutine(Phase(m_boss.DespawnShield));
		}
	}

	/// <summary>
	/// Starts a_phase and waits until it calls back.
	/// </summary>
	private IEnumerator Phase(System.Action<System.Action> a_phase)
	{
		m_phaseDone = false;
		a_phase(PhaseDone);
		yield return StartCoroutine(WaitForPhase());
	}

	private IEnumerator WaitForPhase()
	{
		while (!m_phaseDone && !DisableAI)
		{
			yield return null;
		}
	}

	private void PhaseDone()
	{
		m_phaseDone = true;
	}

	/// <summary>
	/// Through each point of the whirlwind path and back to where he stood.
	/// </summary>
	private IEnumerator Whirlwind()
	{
		List<Vector3> points = new List<Vector3>(m_boss.WhirlWindPath);
		points.Add(transform.position);
		List<GameObject> struck = new List<GameObject>();
		foreach (Vector3 point in points)
		{
			while (transform.position != point && !DisableAI)
			{
				transform.position = Vector3.MoveTowards(transform.position, point, WHIRLWIND_SPEED * Time.deltaTime);
				foreach (GameObject player in m_gameManager.ActivePlayers)
				{
					if (player != null && !struck.Contains(player) && Vector3.Distance(player.transform.position, transform.position) < WHIRLWIND_REACH)
					{
						struck.Add(player);
						player.GetComponent<Character>().TakeDamage(m_boss, DamageType.DAMAGE_Melee, m_boss.AttackDamage, m_boss.m_attackStagger, (player.transform.position - transform.position).normalized * WHIRLWIND_PUSH, 0.25f);
					}
				}
				yield return null;
			}
		}
	}
}
