using UnityEngine;

/// <summary>
/// Makes the loot that rooms and events give: weapons, hearts, spirits and the gods' aspects.
/// </summary>
public static class LootManager
{
	public static void GetWeapon(int a_level, Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
	}

	public static void GetMaxHealthUpHeart(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
	}

	public static void GetFullArmoredHeart(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
	}

	public static void GetSpirit(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
	}

	public static void GetHachiman(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
	}
}
