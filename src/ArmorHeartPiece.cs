/// <summary>
/// An armored heart's armored health, in hundredths of a heart.
/// </summary>
public static class ArmorHeartPiece
{
	public const int ARMORED_HEART_AMOUNT = 100;
}
