using UnityEngine;

/// <summary>
/// The Hand Of Humbaba, a unique weapon earned as an unlock.
/// </summary>
public class HandOfHumbaba : Weapon
{
	/// <summary>
	/// The weapon's icon, without an instance.
	/// </summary>
	public static Texture2D GetIcon()
	{
		return Weapon.GetIcon(WeaponType.TYPE_UniqueHand);
	}
}
