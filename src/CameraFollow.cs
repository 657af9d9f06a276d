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
	private float m_normalSize;
	private bool m_heldOnRoom;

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
	/// Widens the view a_zoom times for the room a_module, where a_holdOnRoom holding it on the
	/// room's middle instead of on the players.
	/// </summary>
	public void AdjustCameraFocus(float a_zoom, Module a_module, bool a_holdOnRoom)
	{
		Camera view = GetComponent<Camera>();
		m_normalSize = view.orthographicSize;
		view.orthographicSize *= a_zoom;
		m_heldOnRoom = a_holdOnRoom;
	}

	/// <summary>
	/// The view is as it was before the room a_module widened it.
	/// </summary>
	public void ResetCameraFocus(Module a_module)
	{
		GetComponent<Camera>().orthographicSize = m_normalSize;
		m_heldOnRoom = false;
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
		centre = m_heldOnRoom ? m_roomEdges.center : centre / players.Length;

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
