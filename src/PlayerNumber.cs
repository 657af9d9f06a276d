/// <summary>
/// The heroes' numbers, as Player.PlayerNum holds them.
/// </summary>
public static class PlayerNumber
{
	public const int PLAYER_ONE = 1;
}
