using UnityEngine;

/// <summary>
/// Hanuman as the winter's boss: his special is, at random, Midas' rain, Chulainn's fire or
/// Gilgamesh's rocks, from their points in the room.
/// </summary>
public class BossHanuman : BossPlayer
{
	public Vector3[] MidasRainSpawns { get; set; }
	public Vector3[] ChulainnFireSpawnPoints { get; set; }
	public Vector3[] GilgameshLeftWallSpawns { get; set; }
	public Vector3[] GilgameshRightWallSpawns { get; set; }

	protected override void Special()
	{
		if (MidasRainSpawns == null)
		{
			return;
		}
		switch (Random.Range(0, 3))
		{
			case 0:
				Rain(MidasRainSpawns);
				break;
			case 1:
				Flames(ChulainnFireSpawnPoints);
				break;
			default:
				WallRocks(GilgameshLeftWallSpawns, GilgameshRightWallSpawns);
				break;
		}
	}
}
