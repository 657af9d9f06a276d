/// <summary>
/// The sides of a room that its exits lead out of: left and right at its ends, forward up through
/// its ceiling and back down through its floor. None is no exit: where a room starts its players.
/// </summary>
public enum Direction
{
	DIRECTION_None,
	DIRECTION_Left,
	DIRECTION_Right,
	DIRECTION_Forward,
	DIRECTION_Back,
}
