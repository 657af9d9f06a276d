using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where the story stands, kept in PlayerPrefs: which hero rules as the astral god, and which
/// heroes have been beaten as the winter's boss. Hanuman rules until someone beats the game.
/// </summary>
public static class StoryManager
{
	private const string ASTRAL_BOSS_KEY = "AstralBoss";
	private const string DEFEATED_GILGAMESH_KEY = "DefeatedGilgameshPlayer";
	private const string DEFEATED_CHULAINN_KEY = "DefeatedChulainnPlayer";

	public static BossType GetAstralBoss()
	{
		return (BossType)PlayerPrefs.GetInt(ASTRAL_BOSS_KEY, (int)BossType.BOSS_Hanuman);
	}

	public static void SetAstralBoss(BossType a_boss)
	{
		PlayerPrefs.SetInt(ASTRAL_BOSS_KEY, (int)a_boss);
	}

	/// <summary>
	/// The hero met as the boss of the first winter level, never a_invalidOne or a_invalidTwo (the
	/// heroes in play) nor the astral god: Gilgamesh until he is beaten, then Chulainn, then any
	/// other at random.
	/// </summary>
	public static BossType GetWinterOneBoss(BossType a_invalidOne, BossType a_invalidTwo)
	{
		BossType god = GetAstralBoss();
		List<BossType> bosses = new List<BossType>();
		foreach (BossType boss in System.Enum.GetValues(typeof(BossType)))
		{
			if (boss != a_invalidOne && boss != a_invalidTwo && boss != god)
			{
				bosses.Add(boss);
			}
		}
		if (!GetDefeatedGilgameshPlayer() && bosses.Contains(BossType.BOSS_Gilgamesh))
		{
			return BossType.BOSS_Gilgamesh;
		}
		if (!GetDefeatedChulainnPlayer() && bosses.Contains(BossType.BOSS_Chulainn))
		{
			return BossType.BOSS_Chulainn;
		}
		return bosses[Random.Range(0, bosses.Count)];
	}

	public static bool GetDefeatedGilgameshPlayer()
	{
		return PlayerPrefs.GetInt(DEFEATED_GILGAMESH_KEY, 0) == 1;
	}

	public static void SetDefeatedGilgameshPlayer()
	{
		PlayerPrefs.SetInt(DEFEATED_GILGAMESH_KEY, 1);
	}

	public static bool GetDefeatedChulainnPlayer()
	{
		return PlayerPrefs.GetInt(DEFEATED_CHULAINN_KEY, 0) == 1;
	}

	public static void SetDefeatedChulainnPlayer()
	{
		PlayerPrefs.SetInt(DEFEATED_CHULAINN_KEY, 1);
	}
}
