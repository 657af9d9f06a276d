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

	void OnTriggerEnter(Collider a_other)
	{
		Module module = m_gameManager.Level.CurrentModule;
		if (a_other.GetComponent<Player>() == null || module == null || !module.RoomChangeAllowed())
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
