using UnityEngine;

/// <summary>
/// The final boss's aspect, sent out with his weapon: it throws at the nearest hero from the top
/// of the boss's attack points.
/// </summary>
public class BossFinalAspect : BossFinalWeapon
{
	protected override Vector3 AttackPosition
	{
		get
		{
			return Boss.TopItemPosition;
		}
	}
}
