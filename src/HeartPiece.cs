/// <summary>
/// A heart's health, in hundredths of a heart.
/// </summary>
public static class HeartPiece
{
	public const int MAX_PLAYER_HEART = 100;
}
