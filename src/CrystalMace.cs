using UnityEngine;

/// <summary>
/// The Crystal Mace, a unique weapon earned as an unlock.
/// </summary>
public class CrystalMace : Weapon
{
	/// <summary>
	/// The weapon's icon, without an instance.
	/// </summary>
	public static Texture2D GetIcon()
	{
		return Weapon.GetIcon(WeaponType.TYPE_UniqueCrystalMace);
	}
}
