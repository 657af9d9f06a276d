using UnityEngine;

/// <summary>
/// The Linkblade, a unique weapon earned as an unlock.
/// </summary>
public class MasterSword : Weapon
{
	/// <summary>
	/// The weapon's icon, without an instance.
	/// </summary>
	public static Texture2D GetIcon()
	{
		return Weapon.GetIcon(WeaponType.TYPE_UniqueLinkblade);
	}
}
