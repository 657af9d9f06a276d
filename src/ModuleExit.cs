using UnityEngine;

/// <summary>
/// A way out of a room. A hero walking into it takes the players to the room on that side, or,
/// where it has no side, on to the next level. Its door shuts it while the room may not be left.
/// </summary>
public class ModuleExit : MonoBehaviour
{
	public Direction m_direction;
	public GameObject m_door;

	private GameManager m_gameManager;

	void Start()
	{
		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Update()
	{
		Module module = m_gameManager.Level.CurrentModule;
		m_door.SetActive(module != null && !module.RoomChangeAllowed());
	}

	/// <summary>
	/// A hero still inside when the exit opens goes through, as one walking in does.
	/// </summary>
	void OnTriggerStay(Collider a_other)
	{
		OnTriggerEnter(a_other);
	}

	void OnTriggerEnter(Collider a_other)
	{
		Module module = m_gameManager.Level.CurrentModule;
		Player player = a_other.GetComponent<Player>();
		// A hero already on his way out is not sent again.
		if (player == null || player.StateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_RoomTransition ||
			module == null || !module.RoomChangeAllowed())
		{
			return;
		}
		if (m_direction == Direction.DIRECTION_None)
		{
			m_gameManager.ChangeLevel(GameManager.LevelChangeType.CHANGE_NextLevel);
		}
		else
		{
			m_gameManager.Level.ChangeModule(m_direction);
		}
	}
}
