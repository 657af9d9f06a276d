using UnityEngine;

/// <summary>
/// The Maw's slimeball: it bobs where it was spat until it melts away, and its damage zone hurts
/// the foes it touches.
/// </summary>
public class DancingSlimeball : MonoBehaviour
{
	private const float LIFETIME = 8.0f;
	private const float BOB_HEIGHT = 0.5f;
	private const float BOB_SPEED = 4.0f;

	private Vector3 m_start;

	void Start()
	{
		m_start = transform.position;
		Destroy(gameObject, LIFETIME);
	}

	void Update()
	{
		transform.position = m_start + Vector3.up * Mathf.Sin(Time.time * BOB_SPEED) * BOB_HEIGHT;
	}
}
