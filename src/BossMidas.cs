using UnityEngine;

/// <summary>
/// Midas as the winter's boss: his special is a rain from the room's rain points.
/// </summary>
public class BossMidas : BossPlayer
{
	public Vector3[] RainSpawns { get; set; }

	protected override void Special()
	{
		if (RainSpawns != null)
		{
			Rain(RainSpawns);
		}
	}
}
