using UnityEngine;

/// <summary>
/// Something lying in a room that a hero can take.
/// </summary>
public class Pickup : MonoBehaviour
{
	public enum PickupType
	{
		PICKUP_Breath,
		PICKUP_Health,
		PICKUP_Armor,
		PICKUP_Spirit,
		PICKUP_Key,
		PICKUP_Influence,
		PICKUP_StatBoost,
		PICKUP_Aspect,
		PICKUP_Weapon,
		PICKUP_Spell,
	}

	public PickupType m_pickupType;

	/// <summary>
	/// Makes a pickup that came out of a container or was dropped ready to be taken.
	/// </summary>
	public void AwakeFromContainer()
	{
	}
}
