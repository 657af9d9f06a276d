using UnityEngine;

/// <summary>
/// The final boss's spell, sent out with his weapon: it casts at the nearest hero from the middle
/// of the boss's attack points.
/// </summary>
public class BossFinalSpell : BossFinalWeapon
{
	protected override Vector3 AttackPosition
	{
		get
		{
			return Boss.MidItemPosition;
		}
	}
}
