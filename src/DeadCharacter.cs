using System.Collections;
using UnityEngine;

/// <summary>
/// What is left where a hero fell while the partner lives on: a marker until the hero is brought
/// back at an altar.
/// </summary>
public class DeadCharacter
{
	private GameObject m_remains;

	public DeadCharacter(Transform a_parent, Player a_player)
	{
		m_remains = new GameObject("Dead " + a_player.CharacterName);
		m_remains.transform.parent = a_parent;
		m_remains.transform.position = a_player.transform.position;
	}

	public void ClearDeadCharacter(bool a_destroy)
	{
		if (a_destroy && m_remains != null)
		{
			Object.Destroy(m_remains);
		}
		m_remains = null;
	}

	/// <summary>
	/// Brings the hero back in at a_position, beside the partner, facing the same way.
	/// </summary>
	public IEnumerator Resurrect(Player a_player, Player a_partner, Vector3 a_position)
	{
		a_player.transform.position = a_position;
		yield return null;
		a_player.Forward = a_partner.Forward;
		ClearDeadCharacter(true);
	}
}
