using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a character through its CharacterController from the input its scripts set: running,
/// jumps, gravity and landing, dashes, and one-way platforms that it passes up through and stands
/// on. It moves its character's state between idle, walking, in the air and jumping.
/// </summary>
public class Movement : MonoBehaviour
{
	private const float RUN_SPEED = 10.0f;
	private const float JUMP_SPEED = 18.0f;
	/// <summary>
	/// Upward pull while the jump is held early in a jump, for a higher jump.
	/// </summary>
	private const float JUMP_BOOST = 40.0f;
	private const float MAX_FALL_SPEED = 30.0f;
	private const float DASH_SPEED = 30.0f;
	private const float DASH_TIME = 0.2f;
	private const float DASH_COOLDOWN = 0.1f;
	/// <summary>
	/// How much an aspect lengthens or speeds a dash, and how slowly a hero falls who falls slowly
	/// in the spell stance.
	/// </summary>
	private const float DASH_ASPECT_BOOST = 1.5f;
	private const float SLOW_FALL_SPEED = 5.0f;

	public float m_gravity = 50.0f;

	private float m_forwardInput;
	private float m_forwardForce;
	private float m_pushTime;
	private float m_pushSlowing;
	private Vector3 m_moveDirection;
	private bool m_jumpBoosting;
	private bool m_jumping;
	private bool m_allowJump = true;
	private bool m_rooted;
	private float m_dashTimer;
	private Character m_character;
	private List<Collider> m_passingThrough = new List<Collider>();
	private List<Character> m_launchHits = new List<Character>();

	void Start()
	{
		m_character = GetComponent<Character>();
	}

	void Update()
	{
		CharacterStateMachine stateMachine = m_character.StateMachine;
		if (stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_RoomTransition ||
			stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Disabled ||
			stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Death)
		{
			return;
		}
		Player player = m_character as Player;

		// A new jump: the state was just changed to jumping.
		if (stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Jumping && !m_jumping && m_allowJump)
		{
			m_moveDirection.y = JUMP_SPEED * Modifier(attachment => attachment.JumpModifier());
			if (player != null)
			{
				player.CurrentJumpNum++;
			}
		}

		UpdateOneWayPlatforms();

		bool dashing = stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_DashingLeft ||
			stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_DashingRight;
		if (dashing || stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_DashingCooldown)
		{
			m_dashTimer += Time.deltaTime;
		}
		else
		{
			m_dashTimer = 0.0f;
		}

		if (dashing)
		{
			float dashSpeed = DASH_SPEED * (player == null ? 1.0f : player.AttachmentsProduct(attachment => attachment.DashSpeedModifier()) *
				(player.HasAspect(aspect => aspect.IncreasedDashSpeed()) ? DASH_ASPECT_BOOST : 1.0f));
			m_moveDirection.x = stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_DashingLeft ? -dashSpeed : dashSpeed;
			m_moveDirection.y = 0.0f;
		}
		else
		{
			// A blow's push carries the character along x, slowing until it is spent.
			m_pushTime -= Time.deltaTime;
			if (m_pushTime > 0.0f)
			{
				m_moveDirection.x = Mathf.MoveTowards(m_moveDirection.x, 0.0f, m_pushSlowing * Time.deltaTime);
			}
			else
			{
				m_moveDirection.x = m_rooted ? 0.0f : m_forwardInput * RUN_SPEED * Modifier(attachment => attachment.MovementModifier()) * m_character.SpeedModifier + m_forwardForce;
			}
			if (m_jumpBoosting && m_moveDirection.y > 0.0f)
			{
				m_moveDirection.y += JUMP_BOOST * Time.deltaTime;
			}
			bool slowFall = player != null && stateMachine.InSpellState && player.GetSlowedSpellStanceDescent();
			m_moveDirection.y = Mathf.Max(m_moveDirection.y - m_gravity * Modifier(attachment => attachment.GravityModifier()) * Time.deltaTime, slowFall ? -SLOW_FALL_SPEED : -MAX_FALL_SPEED);
		}

		m_forwardForce = 0.0f;

		float heightBefore = transform.position.y;
		Controller.Move(m_moveDirection * Time.deltaTime);
		// Stopped by the ground or a ceiling.
		if (Controller.isGrounded || (m_moveDirection.y > 0.0f && transform.position.y == heightBefore))
		{
			m_moveDirection.y = 0.0f;
		}

		UpdateLaunchHits();
		UpdateState(stateMachine, player);
		m_jumping = stateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Jumping;
	}

	/// <summary>
	/// Idle or walking on the ground, in the air off it, jumping until the jump tops out, and out of
	/// a dash once it is done. Landing gives back the jumps and dashes.
	/// </summary>
	private void UpdateState(CharacterStateMachine a_stateMachine, Player a_player)
	{
		bool grounded = Controller.isGrounded;
		if (grounded)
		{
			m_character.WasLaunched = false;
		}
		if (grounded && a_player != null)
		{
			a_player.CurrentJumpNum = 0;
			a_player.CurrentDashNum = 0;
		}
		switch (a_stateMachine.CurrentState)
		{
			case CharacterStateMachine.CharacterState.STATE_Idle:
			case CharacterStateMachine.CharacterState.STATE_Walking:
			case CharacterStateMachine.CharacterState.STATE_AirIdle:
				if (!grounded)
				{
					a_stateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_AirIdle);
				}
				else
				{
					a_stateMachine.ChangeState(m_forwardInput == 0.0f ? CharacterStateMachine.CharacterState.STATE_Idle : CharacterStateMachine.CharacterState.STATE_Walking);
				}
				break;
			case CharacterStateMachine.CharacterState.STATE_Jumping:
				if (m_moveDirection.y <= 0.0f)
				{
					a_stateMachine.ChangeState(grounded ? CharacterStateMachine.CharacterState.STATE_Idle : CharacterStateMachine.CharacterState.STATE_AirIdle);
				}
				break;
			case CharacterStateMachine.CharacterState.STATE_DashingLeft:
			case CharacterStateMachine.CharacterState.STATE_DashingRight:
				if (m_dashTimer >= DASH_TIME * (a_player == null ? 1.0f : a_player.AttachmentsProduct(attachment => attachment.DashTimeModifier()) *
					(a_player.HasAspect(aspect => aspect.IncreasedDashLength()) ? DASH_ASPECT_BOOST : 1.0f)))
				{
					a_stateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_DashingCooldown);
					m_dashTimer = 0.0f;
				}
				break;
			case CharacterStateMachine.CharacterState.STATE_DashingCooldown:
				if (m_dashTimer >= DASH_COOLDOWN)
				{
					a_stateMachine.ChangeState(grounded ? CharacterStateMachine.CharacterState.STATE_Idle : CharacterStateMachine.CharacterState.STATE_AirIdle);
				}
				break;
		}
	}

	/// <summary>
	/// A character a hero launched that flies into another: the hero's weapon aspects hear of it,
	/// once for each it meets.
	/// </summary>
	private void UpdateLaunchHits()
	{
		Player launcher = m_character.WasLaunched ? m_character.WasLaunchedBy as Player : null;
		if (launcher == null)
		{
			m_launchHits.Clear();
			return;
		}
		foreach (Collider near in Physics.OverlapSphere(Controller.bounds.center, Controller.bounds.extents.x))
		{
			Character other = near.GetComponent<Character>();
			if (other != null && other != m_character && other != launcher && !m_launchHits.Contains(other))
			{
				m_launchHits.Add(other);
				foreach (Aspect aspect in launcher.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon))
				{
					aspect.WeaponHitDuringLaunch(m_character, other);
				}
			}
		}
	}

	/// <summary>
	/// A hero's attachments change his run, jump and gravity by the percent they add up to.
	/// </summary>
	private float Modifier(System.Converter<WeaponAttachment, float> a_hook)
	{
		Player player = m_character as Player;
		return player == null ? 1.0f : 1.0f + player.AttachmentsTotal(a_hook) / 100.0f;
	}

	/// <summary>
	/// A one-way platform lets a character through while any of it is below the platform's top,
	/// and holds it once it is above.
	/// </summary>
	private void UpdateOneWayPlatforms()
	{
		foreach (GameObject platform in GameObject.FindGameObjectsWithTag("OneWay"))
		{
			Collider platformCollider = platform.GetComponent<Collider>();
			bool below = Controller.bounds.min.y < platformCollider.bounds.max.y;
			if (below && !m_passingThrough.Contains(platformCollider))
			{
				Physics.IgnoreCollision(Controller, platformCollider, true);
				m_passingThrough.Add(platformCollider);
			}
			else if (!below && m_passingThrough.Contains(platformCollider))
			{
				Physics.IgnoreCollision(Controller, platformCollider, false);
				m_passingThrough.Remove(platformCollider);
			}
		}
	}

	public CharacterController Controller
	{
		get
		{
			return GetComponent<CharacterController>();
		}
	}

	/// <summary>
	/// From -1 (left) to 1 (right).
	/// </summary>
	public float ForwardInput
	{
		get
		{
			return m_forwardInput;
		}
		set
		{
			m_forwardInput = value;
		}
	}

	/// <summary>
	/// A push along x on top of the character's own running, such as a wind, for the next frame
	/// it runs.
	/// </summary>
	public float ForwardForce
	{
		get
		{
			return m_forwardForce;
		}
		set
		{
			m_forwardForce = value;
		}
	}

	/// <summary>
	/// A blow's push: the character moves by a_momentum, and along x by nothing else, slowing to
	/// a stop over a_time.
	/// </summary>
	public void Push(Vector3 a_momentum, float a_time)
	{
		m_moveDirection = a_momentum;
		m_pushTime = a_time;
		m_pushSlowing = a_time > 0.0f ? Mathf.Abs(a_momentum.x) / a_time : 0.0f;
	}

	public Vector3 MoveDirection
	{
		get
		{
			return m_moveDirection;
		}
		set
		{
			m_moveDirection = value;
		}
	}

	public bool JumpBoosting
	{
		get
		{
			return m_jumpBoosting;
		}
		set
		{
			m_jumpBoosting = value;
		}
	}

	/// <summary>
	/// Whether the character stands on the ground, from where a jump takes off.
	/// </summary>
	public bool CanJump
	{
		get
		{
			return Controller.isGrounded;
		}
	}

	public bool AllowJump
	{
		get
		{
			return m_allowJump;
		}
	}

	/// <summary>
	/// A rooted character does not run.
	/// </summary>
	public bool Rooted
	{
		get
		{
			return m_rooted;
		}
		set
		{
			m_rooted = value;
		}
	}
}
