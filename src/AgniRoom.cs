/*
 * Event room that wraps an AgniAltar. It greets the player and polls the altar's flags each frame
 * to show the matching message. Once the altar breaks, it hides the altar for good. The only saved
 * state is whether the altar broke: UnInitialize returns it and Initialize restores it on later
 * visits.
 */
using UnityEngine;

public class AgniRoom : RoomEvent
{
	public AgniAltar m_altar;

	private bool m_broken;

	private string m_greeting = Localize.String("Sacrifice health to Agni and be rewarded.");
	private string m_usedMessage = Localize.String("Agni is pleased. You gain influence.");
	private string m_midwayBrokenMessage = Localize.String("Agni grants you his blessing.");
	private string m_brokenMessage = Localize.String("You have no business here.");

	private void Update()
	{
		if(!m_broken && m_initialized)
		{
			if(m_altar.m_activated)
			{
				GameManager.GUI.SendMessageText(m_usedMessage, true);
				m_altar.m_activated = false;
			}

			if(m_altar.m_shouldDestroy)
			{
				GameManager.GUI.SendMessageText(m_midwayBrokenMessage, true);
				m_altar.gameObject.SetActive(false);
				m_broken = true;
			}
		}
	}
	  
	public override void Initialize(Module a_module, bool a_previouslyVisited, object a_savedData)
	{
		base.Initialize(a_module, a_previouslyVisited, a_savedData);
		// Keeps Update from polling the altar until the saved state is restored and the greeting
		// is sent. It is set back to true at the end.
		m_initialized = false;

		if(!a_previouslyVisited)
		{
			PersistentManager.SetEventRoomVisited(EventType.EVENT_Agni);
			m_altar.gameObject.SetActive(true);
		}
		else if(a_savedData != null)
		{
			m_broken = (bool)a_savedData;
		}

		if (!m_broken)
		{
			m_gameManager.GUI.SendMessageText(m_greeting, true);
			m_altar.gameObject.SetActive(true);
		}
		else
		{
			GameManager.GUI.SendMessageText(m_brokenMessage, true);
		}

		m_initialized = true;
	}

	public override object UnInitialize()
	{
		return m_broken;
	}
}
