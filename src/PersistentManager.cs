using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The save, kept in PlayerPrefs: which heroes can be played, which heroes have beaten the game,
/// and the run's passing state. Memnon and Theseus are playable from the start; the others are
/// earned, and the hero who rules as the astral god is not playable.
/// </summary>
public static class PersistentManager
{
	private const string DIFFICULTY_LEVEL_KEY = "GameDifficultyLevel";
	private const string UNLOCKED_KEY = "Unlocked_";
	private const string DEFEATED_KEY = "DefeatedGameWith_";
	private const string SPIRIT_KEY = "SpiritUnlocked_";
	private const string ASPECT_KEY = "AspectUnlocked_";
	private const string WEAPON_KEY = "WeaponUnlocked_";
	private const string SPELL_KEY = "SpellUnlocked_";
	private const string PLAYER_KEY = "PlayerUnlocked_";

	private static List<WeaponAttachment.AttachmentType> s_weaponTierTwoUsedAttachments = new List<WeaponAttachment.AttachmentType>();

	/// <summary>
	/// The save is read from PlayerPrefs as it is asked for, so there is nothing to read ahead; a
	/// save never written gives the starting state.
	/// </summary>
	public static void LoadGameData()
	{
	}

	/// <summary>
	/// Forgets what belongs to the run that ended; the save itself stays.
	/// </summary>
	public static void ResetGame()
	{
		s_weaponTierTwoUsedAttachments.Clear();
	}

	/// <summary>
	/// Erases all progress: the save goes back to the starting state.
	/// </summary>
	public static void DeleteAllSaveData()
	{
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Gives the Steam achievements that the save has earned: one for each hero who beat the game.
	/// </summary>
	public static void AchievementChecker()
	{
		if (GetDefeatedGameWith(PlayerType.PLAYER_Memnon))
			Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_MEM);
		if (GetDefeatedGameWith(PlayerType.PLAYER_Theseus))
			Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_THES);
		if (GetDefeatedGameWith(PlayerType.PLAYER_Gilgamesh))
			Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_GIL);
		if (GetDefeatedGameWith(PlayerType.PLAYER_Chulainn))
			Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_CHU);
		if (GetDefeatedGameWith(PlayerType.PLAYER_Ghat))
			Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_GHAT);
		if (GetDefeatedGameWith(PlayerType.PLAYER_Midas))
			Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_MIDAS);
		if (GetDefeatedGameWith(PlayerType.PLAYER_Hanuman))
			Achievements.SetAchievementUnlocked(AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_HAN);
	}

	/// <summary>
	/// A run has come upon an event room of a_type.
	/// </summary>
	public static void SetEventRoomVisited(EventType a_type)
	{
		GameStats.SetEventRoomsVisited();
	}

	public static void SetDefeatedGameWith(PlayerType a_player)
	{
		PlayerPrefs.SetInt(DEFEATED_KEY + a_player, 1);
	}

	private static bool GetDefeatedGameWith(PlayerType a_player)
	{
		return PlayerPrefs.GetInt(DEFEATED_KEY + a_player, 0) == 1;
	}

	/// <summary>
	/// Whether any hero has beaten the game.
	/// </summary>
	public static bool GetGameDefeated()
	{
		for (PlayerType player = PlayerType.PLAYER_Memnon; player <= PlayerType.PLAYER_Hanuman; ++player)
		{
			if (GetDefeatedGameWith(player))
			{
				return true;
			}
		}
		return false;
	}

	private static bool GetUnlocked(PlayerType a_player, bool a_fromStart)
	{
		return PlayerPrefs.GetInt(UNLOCKED_KEY + a_player, a_fromStart ? 1 : 0) == 1;
	}

	private static void SetUnlocked(PlayerType a_player, bool a_unlocked)
	{
		PlayerPrefs.SetInt(UNLOCKED_KEY + a_player, a_unlocked ? 1 : 0);
	}

	public static bool GetMemnonUnlocked()
	{
		return GetUnlocked(PlayerType.PLAYER_Memnon, true);
	}

	/// <summary>
	/// Makes Memnon playable, or not.
	/// </summary>
	public static void SetMemnonUnlocked(bool a_unlocked)
	{
		SetUnlocked(PlayerType.PLAYER_Memnon, a_unlocked);
	}

	public static bool GetTheseusUnlocked()
	{
		return GetUnlocked(PlayerType.PLAYER_Theseus, true);
	}

	/// <summary>
	/// Makes Theseus playable, or not.
	/// </summary>
	public static void SetTheseusUnlocked(bool a_unlocked)
	{
		SetUnlocked(PlayerType.PLAYER_Theseus, a_unlocked);
	}

	public static bool GetGilgameshUnlocked()
	{
		return GetUnlocked(PlayerType.PLAYER_Gilgamesh, false);
	}

	/// <summary>
	/// Makes Gilgamesh playable, or not.
	/// </summary>
	public static void SetGilgameshUnlocked(bool a_unlocked)
	{
		SetUnlocked(PlayerType.PLAYER_Gilgamesh, a_unlocked);
	}

	public static bool GetChulainnUnlocked()
	{
		return GetUnlocked(PlayerType.PLAYER_Chulainn, false);
	}

	/// <summary>
	/// Makes Chulainn playable, or not.
	/// </summary>
	public static void SetChulainnUnlocked(bool a_unlocked)
	{
		SetUnlocked(PlayerType.PLAYER_Chulainn, a_unlocked);
	}

	public static bool GetGhatUnlocked()
	{
		return GetUnlocked(PlayerType.PLAYER_Ghat, false);
	}

	/// <summary>
	/// Makes Ghat playable, or not.
	/// </summary>
	public static void SetGhatUnlocked(bool a_unlocked)
	{
		SetUnlocked(PlayerType.PLAYER_Ghat, a_unlocked);
	}

	public static bool GetMidasUnlocked()
	{
		return GetUnlocked(PlayerType.PLAYER_Midas, false);
	}

	/// <summary>
	/// Makes Midas playable, or not.
	/// </summary>
	public static void SetMidasUnlocked(bool a_unlocked)
	{
		SetUnlocked(PlayerType.PLAYER_Midas, a_unlocked);
	}

	public static bool GetHanumanUnlocked()
	{
		return GetUnlocked(PlayerType.PLAYER_Hanuman, false);
	}

	/// <summary>
	/// Makes Hanuman playable, or not.
	/// </summary>
	public static void SetHanumanUnlocked(bool a_unlocked)
	{
		SetUnlocked(PlayerType.PLAYER_Hanuman, a_unlocked);
	}

	/// <summary>
	/// Whether the hero of a_type, one of the UNLOCK_...Player kinds, has been earned as a player.
	/// </summary>
	public static bool GetPlayerUnlocked(UnlockType a_type)
	{
		return PlayerPrefs.GetInt(PLAYER_KEY + a_type, 0) == 1;
	}

	/// <summary>
	/// The hero of a_type, one of the UNLOCK_...Player kinds, has been earned as a player.
	/// </summary>
	public static void SetPlayerUnlocked(UnlockType a_type)
	{
		PlayerPrefs.SetInt(PLAYER_KEY + a_type, 1);
	}

	/// <summary>
	/// Whether the blessing of a_type has been earned.
	/// </summary>
	public static bool GetAspectUnlocked(Aspect.AspectType a_type)
	{
		return PlayerPrefs.GetInt(ASPECT_KEY + a_type, 0) == 1;
	}

	/// <summary>
	/// The blessing of a_type has been earned.
	/// </summary>
	public static void SetAspectUnlocked(Aspect.AspectType a_type)
	{
		PlayerPrefs.SetInt(ASPECT_KEY + a_type, 1);
	}

	/// <summary>
	/// Whether a spirit of a_type can turn up: those before the unlockable ones always can, an
	/// unlockable one once it has been earned.
	/// </summary>
	public static bool GetSpiritUnlocked(WeaponAttachment.AttachmentType a_type)
	{
		return a_type < WeaponAttachment.AttachmentType.ATTACHMENT_UnlockableStart || PlayerPrefs.GetInt(SPIRIT_KEY + a_type, 0) == 1;
	}

	/// <summary>
	/// The spirit of a_type has been earned.
	/// </summary>
	public static void SetSpiritUnlocked(WeaponAttachment.AttachmentType a_type)
	{
		PlayerPrefs.SetInt(SPIRIT_KEY + a_type, 1);
	}

	/// <summary>
	/// Whether a weapon of a_type can turn up: those before the unlockable ones always can, an
	/// unlockable one once it has been earned.
	/// </summary>
	public static bool GetWeaponUnlocked(Weapon.WeaponType a_type)
	{
		return a_type < Weapon.WeaponType.TYPE_UnlockStart || PlayerPrefs.GetInt(WEAPON_KEY + a_type, 0) == 1;
	}

	/// <summary>
	/// The weapon of a_type has been earned.
	/// </summary>
	public static void SetWeaponUnlocked(Weapon.WeaponType a_type)
	{
		PlayerPrefs.SetInt(WEAPON_KEY + a_type, 1);
	}

	/// <summary>
	/// Whether a spell of a_type can turn up: those before the unlockable ones always can, an
	/// unlockable one once it has been earned.
	/// </summary>
	public static bool GetSpellUnlocked(Spell.SpellType a_type)
	{
		return a_type < Spell.SpellType.SPELL_UnlockStart || PlayerPrefs.GetInt(SPELL_KEY + a_type, 0) == 1;
	}

	/// <summary>
	/// The spell of a_type has been earned.
	/// </summary>
	public static void SetSpellUnlocked(Spell.SpellType a_type)
	{
		PlayerPrefs.SetInt(SPELL_KEY + a_type, 1);
	}

	/// <summary>
	/// The spirits the run's tier-two weapons have been given, so no two carry the same.
	/// </summary>
	public static List<WeaponAttachment.AttachmentType> WeaponTierTwoUsedAttachments
	{
		get
		{
			return s_weaponTierTwoUsedAttachments;
		}
	}

	public static void AddTypeToTierTwoUsedAttachments(WeaponAttachment.AttachmentType a_type)
	{
		s_weaponTierTwoUsedAttachments.Add(a_type);
	}

	public static int GetTotalJournalAspectDiscoveries()
	{
		return JournalPageExtensions.CountDiscovered(JournalPage.PAGE_AspectStart, JournalPage.PAGE_AspectEnd);
	}

	public static int GetTotalJournalBreathDiscoveries()
	{
		return JournalPageExtensions.CountDiscovered(JournalPage.PAGE_BreathStart, JournalPage.PAGE_BreathEnd);
	}

	public static int GetTotalJournalSpiritDiscoveries()
	{
		return JournalPageExtensions.CountDiscovered(JournalPage.PAGE_SpiritStart, JournalPage.PAGE_SpiritEnd);
	}

	public static int GetTotalJournalWeaponDiscoveries()
	{
		return JournalPageExtensions.CountDiscovered(JournalPage.PAGE_WeaponStart, JournalPage.PAGE_WeaponEnd);
	}

	public static int GetTotalJournalSpellDiscoveries()
	{
		return JournalPageExtensions.CountDiscovered(JournalPage.PAGE_SpellStart, JournalPage.PAGE_SpellEnd);
	}

	/// <summary>
	/// Keeps a_level as the difficulty level the game is saved at.
	/// </summary>
	public static void SaveGameDifficultyLevel(int a_level)
	{
		PlayerPrefs.SetInt(DIFFICULTY_LEVEL_KEY, a_level);
	}
}
