/// <summary>
/// The physics layers objects are put on.
/// </summary>
public static class Layer
{
	public const int IgnoreRaycast = 2;
	public const int PlayerOne = 8;
	public const int PlayerTwo = 9;
	public const int Loot = 10;
	public const int InteractiveObjects = 11;
}
