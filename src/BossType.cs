/// <summary>
/// The heroes who can stand as the astral boss.
/// </summary>
public enum BossType
{
	BOSS_Memnon,
	BOSS_Theseus,
	BOSS_Gilgamesh,
	BOSS_Chulainn,
	BOSS_Ghat,
	BOSS_Midas,
	BOSS_Hanuman,
}
