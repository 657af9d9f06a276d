using UnityEngine;

/// <summary>
/// Something lying in a room that a hero can take.
/// </summary>
public class Pickup : MonoBehaviour
{
	/// <summary>
	/// Makes a pickup that came out of a container or was dropped ready to be taken.
	/// </summary>
	public void AwakeFromContainer()
	{
	}
}
