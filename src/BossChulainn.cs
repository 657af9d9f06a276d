using UnityEngine;

/// <summary>
/// Chulainn as the winter's boss: his special sets fires at the room's fire points.
/// </summary>
public class BossChulainn : BossPlayer
{
	public Vector3[] FireSpawnPoints { get; set; }

	protected override void Special()
	{
		if (FireSpawnPoints != null)
		{
			Flames(FireSpawnPoints);
		}
	}
}
