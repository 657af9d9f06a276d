using UnityEngine;

/// <summary>
/// An altar where a fallen hero can be brought back; it is used up by that.
/// </summary>
public class ResurrectionAltar : MonoBehaviour
{
	public void DestroyAltar()
	{
		Destroy(gameObject);
	}
}
