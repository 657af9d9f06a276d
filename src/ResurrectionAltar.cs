using UnityEngine;

/// <summary>
/// An altar where a fallen hero can be brought back; it is used up by that.
/// </summary>
public class ResurrectionAltar : MonoBehaviour
{
	/// <summary>
	/// A living hero at the altar brings his fallen partner back beside it.
	/// </summary>
	void OnTriggerEnter(Collider a_other)
	{
		Player hero = a_other.GetComponent<Player>();
		if (hero != null && hero.CurrentHealth > 0)
		{
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().ResurrectPlayer(transform.position + Vector3.up, this);
		}
	}

	public void DestroyAltar()
	{
		Destroy(gameObject);
	}
}
