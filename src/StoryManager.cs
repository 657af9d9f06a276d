using UnityEngine;

/// <summary>
/// Where the story stands, kept in PlayerPrefs: which hero rules as the astral god. Hanuman rules
/// until someone beats the game.
/// </summary>
public static class StoryManager
{
	private const string ASTRAL_BOSS_KEY = "AstralBoss";

	public static BossType GetAstralBoss()
	{
		return (BossType)PlayerPrefs.GetInt(ASTRAL_BOSS_KEY, (int)BossType.BOSS_Hanuman);
	}
}
