using UnityEngine;

/// <summary>
/// What happens in a room: a fight, an altar, a boss. It sits on the room's prefab and runs while
/// the players are in the room; the level hands it what it returned when they last left.
/// </summary>
public class RoomEvent : MonoBehaviour
{
	protected GameManager m_gameManager;
	protected Module m_module;
	protected bool m_initialized;
	protected bool m_previouslyVisited;

	/// <summary>
	/// Called when the players enter the room, with what UnInitialize returned when they last left.
	/// </summary>
	public virtual void Initialize(Module a_module, bool a_previouslyVisited = false, object a_savedData = null)
	{
		m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		m_module = a_module;
		m_previouslyVisited = a_previouslyVisited;
		m_initialized = true;
	}

	/// <summary>
	/// Called when the players leave the room; what it returns is handed back on their return.
	/// </summary>
	public virtual object UnInitialize()
	{
		m_initialized = false;
		return null;
	}

	public GameManager GameManager
	{
		get
		{
			return m_gameManager;
		}
	}
}
