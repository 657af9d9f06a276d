using UnityEngine;

/// <summary>
/// Drives an enemy: it turns to its target, the nearest foe it can reach unless one is set,
/// closes in and attacks when in reach. Flying enemies move straight through the air.
/// </summary>
public class EnemyAI : MonoBehaviour
{
	/// <summary>
	/// Share of a hero's running speed the enemy moves at.
	/// </summary>
	public float m_speed = 0.5f;
	public float m_attackTime = 1.5f;

	private GameManager m_gameManager;
	private Enemy m_enemy;
	private Character m_target;
	private float m_nextAttack;

	void Start()
	{
		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		m_enemy = GetComponent<Enemy>();
		m_nextAttack = Time.time + m_attackTime;
	}

	void Update()
	{
		CharacterStateMachine.CharacterState state = m_enemy.StateMachine.CurrentState;
		if (state == CharacterStateMachine.CharacterState.STATE_Disabled || state == CharacterStateMachine.CharacterState.STATE_Death || m_gameManager.State != GameManager.GameState.STATE_Active)
		{
			Walk(0.0f);
			return;
		}
		if (m_target == null || !FactionManager.IsEnemy(m_enemy, m_target) || !m_enemy.CanReach(m_target))
		{
			m_target = NearestFoe();
		}
		if (m_target == null)
		{
			Walk(0.0f);
			return;
		}
		Vector3 toTarget = m_target.transform.position - transform.position;
		m_enemy.Forward = toTarget.x < 0.0f ? Character.ForwardDirection.FORWARD_Left : Character.ForwardDirection.FORWARD_Right;
		if (toTarget.magnitude > m_enemy.m_attackRange)
		{
			if (m_enemy.CharacterMovement != null)
			{
				Walk(Mathf.Sign(toTarget.x) * m_speed);
			}
			else
			{
				transform.position += toTarget.normalized * m_speed * 10.0f * m_enemy.SpeedModifier * Time.deltaTime;
			}
			return;
		}
		Walk(0.0f);
		if (Time.time >= m_nextAttack)
		{
			m_nextAttack = Time.time + m_attackTime;
			m_enemy.Attack(m_target);
		}
	}

	private void Walk(float a_input)
	{
		if (m_enemy.CharacterMovement != null)
		{
			m_enemy.CharacterMovement.ForwardInput = a_input;
		}
	}

	private Character NearestFoe()
	{
		Character nearest = null;
		foreach (Object found in FindObjectsOfType(typeof(Character)))
		{
			Character character = (Character)found;
			if (character.CurrentHealth > 0 && FactionManager.IsEnemy(m_enemy, character) && m_enemy.CanReach(character) &&
				(nearest == null || Vector3.Distance(character.transform.position, transform.position) < Vector3.Distance(nearest.transform.position, transform.position)))
			{
				nearest = character;
			}
		}
		return nearest;
	}

	/// <summary>
	/// Goes after a_target whatever is nearer.
	/// </summary>
	public void SetAttackTarget(Character a_target)
	{
		m_target = a_target;
	}

	public void ClearTarget()
	{
		m_target = null;
	}
}
