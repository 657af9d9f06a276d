using UnityEngine;

/// <summary>
/// The Axe Of Mighty Heroes, a unique weapon earned as an unlock.
/// </summary>
public class AxeOfMightyHeroes : Weapon
{
	/// <summary>
	/// The weapon's icon, without an instance.
	/// </summary>
	public static Texture2D GetIcon()
	{
		return Weapon.GetIcon(WeaponType.TYPE_UniqueAxeOfMightyHeroes);
	}
}
