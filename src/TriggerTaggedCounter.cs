/*
 * Counts the colliders tagged m_tag that are inside this trigger, adding one on enter and removing
 * one on exit. Any attached rigidbody is woken every frame so it stays active in the physics
 * simulation.
 */
using UnityEngine;

public class TriggerTaggedCounter : MonoBehaviour
{
	public string m_tag;
	private int m_triggeredCount;

	public int Count
	{
		get
		{
			return m_triggeredCount;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (rigidbody != null)
		{
			if (rigidbody.IsSleeping())
			{
				rigidbody.WakeUp();
			}
		}
	}

	protected void OnTriggerEnter(Collider a_other)
	{
		if (a_other.CompareTag(m_tag))
		{
			m_triggeredCount++;
		}
	}

	protected void OnTriggerExit(Collider a_other)
	{
		if (a_other.CompareTag(m_tag))
		{
			m_triggeredCount--;
		}
	}
}
