/*
 * Extension methods give each of seven BossType values a matching UnlockType and a title Color.
 * Both methods switch over the same seven bosses.
 */
using System;
using UnityEngine;

public static class BossTypeExtension
{
    /// <summary>
    /// Each of the seven bosses maps to exactly one unlock. Any other BossType value throws rather
    /// than returning a default, so callers must pass only these bosses.
    /// </summary>
    public static UnlockType ConvertToUnlockType(this BossType a_type)
	{
		switch (a_type)
		{
            case BossType.BOSS_Memnon:
                return UnlockType.UNLOCK_Memnon;
            case BossType.BOSS_Theseus:
                return UnlockType.UNLOCK_Theseus;
            case BossType.BOSS_Gilgamesh:
                return UnlockType.UNLOCK_Gilgamesh;
            case BossType.BOSS_Chulainn:
                return UnlockType.UNLOCK_Chulainn;
            case BossType.BOSS_Ghat:
                return UnlockType.UNLOCK_Ghat;
            case BossType.BOSS_Midas:
                return UnlockType.UNLOCK_Midas;
            case BossType.BOSS_Hanuman:
                return UnlockType.UNLOCK_Hanuman;
			default:
				throw new Exception("No unlock conversion type available for: " + a_type);
		}
    }

    /// <summary>
    /// Unlike ConvertToUnlockType, an unlisted value falls back to white instead of throwing.
    /// </summary>
    public static Color TitleColor(this BossType a_type)
	{
		switch (a_type)
		{
            case BossType.BOSS_Memnon:
                // Unity Color channels run from 0 to 1, so byte values are divided by 255f (255 /
                // 255f gives 1). Here green is written directly as 0.53f.
                return new Color(255 / 255f, 0.53f, 0 / 255f);
            case BossType.BOSS_Theseus:
                return new Color(255 / 255f, 58 / 255f, 230 / 255f);
            case BossType.BOSS_Gilgamesh:
                return new Color(94 / 255f, 73 / 255f, 255 / 255f);
            case BossType.BOSS_Chulainn:
                return new Color(255 / 255f, 0 / 255f, 255 / 255f);
            case BossType.BOSS_Ghat:
                return new Color(71 / 255f, 216 / 255f, 150 / 255f);
            case BossType.BOSS_Midas:
                return new Color(255 / 255f, 238 / 255f, 0 / 255f);
            case BossType.BOSS_Hanuman:
                // Hanuman's title colour equals the default fallback, so it matches unlisted
                // bosses.
                return new Color(255 / 255f, 255 / 255f, 255 / 255f);
			default:
				return Color.white;
		}
    }
}
