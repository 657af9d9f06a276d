/// <summary>
/// The heroes, in the order of the title's hero grid.
/// </summary>
public enum PlayerType
{
	PLAYER_Invalid,
	PLAYER_Memnon,
	PLAYER_Theseus,
	PLAYER_Gilgamesh,
	PLAYER_Chulainn,
	PLAYER_Ghat,
	PLAYER_Midas,
	PLAYER_Hanuman,
}
