using UnityEngine;

/// <summary>
/// Moves a character through its CharacterController from the input its scripts set: the
/// forward input, jumps and the move direction.
/// </summary>
public class Movement : MonoBehaviour
{
	private float m_forwardInput;
	private Vector3 m_moveDirection;
	private bool m_jumpBoosting;
	private bool m_canJump = true;
	private bool m_allowJump = true;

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

	public bool CanJump
	{
		get
		{
			return m_canJump;
		}
	}

	public bool AllowJump
	{
		get
		{
			return m_allowJump;
		}
	}
}
