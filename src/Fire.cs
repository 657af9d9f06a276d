using UnityEngine;

/// <summary>
/// A patch of fire: whoever stands in it burns, until it goes out.
/// </summary>
public class Fire : MonoBehaviour
{
	private const float BURN_TIME = 2.0f;
	private const float BURN_RATE = 0.5f;
	private const int BURN_DAMAGE = 25;

	private float m_fireDuration = 5.0f;

	void Start()
	{
		Destroy(transform.root.gameObject, m_fireDuration);
	}

	void OnTriggerStay(Collider a_other)
	{
		Character character = a_other.transform.root.GetComponent<Character>();
		if (character != null)
		{
			character.GiveFireDOTEffect(false, BURN_TIME, BURN_RATE, BURN_DAMAGE);
		}
	}

	/// <summary>
	/// Seconds the fire burns.
	/// </summary>
	public float FireDuration
	{
		get
		{
			return m_fireDuration;
		}
		set
		{
			m_fireDuration = value;
		}
	}
}
