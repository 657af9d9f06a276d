using UnityEngine;

/// <summary>
/// Gilgamesh as the winter's boss: his special throws rocks across the room from one of its walls.
/// </summary>
public class BossGilgamesh : BossPlayer
{
	public Vector3[] LeftWallSpawns { get; set; }
	public Vector3[] RightWallSpawns { get; set; }

	protected override void Special()
	{
		if (LeftWallSpawns != null)
		{
			WallRocks(LeftWallSpawns, RightWallSpawns);
		}
	}
}
