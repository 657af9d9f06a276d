using UnityEngine;

/// <summary>
/// Keeps the camera on the players, inside the edges of the room they are in.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	/// <summary>
	/// Reads the edges of the current room, which the camera then stays inside.
	/// </summary>
	public void FindRoomEdges()
	{
	}
}
