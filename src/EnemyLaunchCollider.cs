using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// While its enemy flies from a launch, the colliders it passes through are ignored; once the
/// launch is over they are solid to it again.
/// </summary>
public class EnemyLaunchCollider : MonoBehaviour
{
	private List<Collider> m_ignored = new List<Collider>();

	void OnTriggerEnter(Collider a_other)
	{
		Character character = transform.root.GetComponent<Character>();
		if (character != null && character.WasLaunched && a_other.transform.root != transform.root && !a_other.isTrigger)
		{
			Physics.IgnoreCollision(character.collider, a_other, true);
			m_ignored.Add(a_other);
		}
	}

	public void IgnoreCollidersNoMore()
	{
		Character character = transform.root.GetComponent<Character>();
		foreach (Collider other in m_ignored)
		{
			if (other != null)
			{
				Physics.IgnoreCollision(character.collider, other, false);
			}
		}
		m_ignored.Clear();
	}
}
