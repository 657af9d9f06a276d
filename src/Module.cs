using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One room of a level, and the objects that stay in it when the players leave.
/// </summary>
public class Module
{
	private LevelManager m_levelManager;
	private List<GameObject> m_persistentObjects = new List<GameObject>();

	public Module(LevelManager a_levelManager)
	{
		m_levelManager = a_levelManager;
	}

	/// <summary>
	/// Adds a_object to the objects kept in this room, or takes it out.
	/// </summary>
	public void UpdatePersistentObjectList(GameObject a_object, bool a_add)
	{
		if (a_add)
		{
			m_persistentObjects.Add(a_object);
		}
		else
		{
			m_persistentObjects.Remove(a_object);
		}
	}
}
