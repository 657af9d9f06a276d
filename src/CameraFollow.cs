using UnityEngine;

/// <summary>
/// Keeps the camera on the players, inside the edges of the room they are in.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	/// <summary>
	/// The room's object whose box is the room's edges.
	/// </summary>
	private const string ROOM_EDGES_TAG = "RoomEdges";

	private Bounds m_roomEdges;
	private bool m_hasRoomEdges;
	private bool m_cameraShake;
	private float m_shakeUntil;
	private float m_shakeIntensity;

	/// <summary>
	/// Reads the edges of the current room, which the camera then stays inside.
	/// </summary>
	public void FindRoomEdges()
	{
		GameObject edges = GameObject.FindGameObjectWithTag(ROOM_EDGES_TAG);
		m_hasRoomEdges = edges != null;
		if (m_hasRoomEdges)
		{
			m_roomEdges = edges.GetComponent<Collider>().bounds;
		}
	}

	/// <summary>
	/// Shakes the view by up to a_intensity for a_time seconds; a_timed false shakes it until
	/// CameraShake is turned off.
	/// </summary>
	public void InitializeCameraShake(float a_time, float a_intensity, bool a_timed)
	{
		m_cameraShake = true;
		m_shakeIntensity = a_intensity;
		m_shakeUntil = a_timed ? Time.time + a_time : float.MaxValue;
	}

	public bool CameraShake
	{
		get
		{
			return m_cameraShake && Time.time < m_shakeUntil;
		}
		set
		{
			m_cameraShake = value;
		}
	}

	/// <summary>
	/// Centres on the living players, then moves back inside the room's edges as far as the view
	/// allows; a room narrower than the view is centred. A shake moves it about that.
	/// </summary>
	void LateUpdate()
	{
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		if (players.Length == 0 || !m_hasRoomEdges)
		{
			return;
		}
		Vector3 centre = Vector3.zero;
		foreach (GameObject player in players)
		{
			centre += player.transform.position;
		}
		centre = centre / players.Length;

		Camera view = GetComponent<Camera>();
		float halfHeight = view.orthographicSize;
		float halfWidth = halfHeight * Screen.width / Screen.height;
		transform.position = new Vector3(Keep(centre.x, m_roomEdges.min.x + halfWidth, m_roomEdges.max.x - halfWidth),
			Keep(centre.y, m_roomEdges.min.y + halfHeight, m_roomEdges.max.y - halfHeight),
			transform.position.z);
		if (CameraShake)
		{
			transform.position += new Vector3(Random.Range(-m_shakeIntensity, m_shakeIntensity), Random.Range(-m_shakeIntensity, m_shakeIntensity), 0.0f);
		}
	}

	private static float Keep(float a_value, float a_min, float a_max)
	{
		return a_min > a_max ? (a_min + a_max) / 2.0f : Mathf.Clamp(a_value, a_min, a_max);
	}
}
