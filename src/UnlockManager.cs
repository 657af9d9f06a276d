using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// What a run has unlocked, and the hero it locked by making him the god, shown when the run ends.
/// </summary>
public static class UnlockManager
{
	/// <summary>
	/// Ghat is earned by holding this many kinds of spell in all, Midas by gaining this much
	/// influence in all, as their unlocks' descriptions say.
	/// </summary>
	private const int SPELLS_FOR_GHAT = 5;
	private const int INFLUENCE_FOR_MIDAS = 3000;

	private static List<UnlockType> s_unlocks = new List<UnlockType>();
	private static UnlockType s_lockedCharacter = UnlockType.UNLOCK_Invalid;

	/// <summary>
	/// A new run has unlocked nothing yet.
	/// </summary>
	public static void Reset()
	{
		s_unlocks = new List<UnlockType>();
		s_lockedCharacter = UnlockType.UNLOCK_Invalid;
	}

	public static List<UnlockType> Unlocks
	{
		get
		{
			return s_unlocks;
		}
	}

	public static UnlockType LockedCharacter
	{
		get
		{
			return s_lockedCharacter;
		}
	}

	/// <summary>
	/// How many blessing definitions the journal must hold to unlock the blessing a_type; each
	/// blessing in the list asks one more than the one before it.
	/// </summary>
	public static int DefinitionCountToUnlock(UnlockType a_type)
	{
		switch (a_type)
		{
			case UnlockType.UNLOCK_Kamoho:
				return 2;
			case UnlockType.UNLOCK_Shamash:
				return 3;
			case UnlockType.UNLOCK_Hachiman:
				return 4;
			case UnlockType.UNLOCK_Tiamat:
				return 5;
			case UnlockType.UNLOCK_Raijin:
				return 6;
			case UnlockType.UNLOCK_Serket:
				return 7;
			case UnlockType.UNLOCK_GranBwa:
				return 8;
			case UnlockType.UNLOCK_Hermes:
				return 9;
			case UnlockType.UNLOCK_Lyssa:
				return 10;
			case UnlockType.UNLOCK_Kali:
				return 11;
			case UnlockType.UNLOCK_Shiva:
				return 12;
			case UnlockType.UNLOCK_Balor:
				return 13;
			case UnlockType.UNLOCK_Osiris:
				return 14;
			case UnlockType.UNLOCK_Lugh:
				return 15;
			case UnlockType.UNLOCK_Tlaloc:
				return 16;
			default:
				throw new System.Exception(a_type.ToString() + " is not a blessing unlock");
		}
	}

	/// <summary>
	/// The hero a_type has become the god and can no longer be played.
	/// </summary>
	public static void LockPlayer(UnlockType a_type)
	{
		a_type.Lock();
		s_lockedCharacter = a_type;
	}

	/// <summary>
	/// The hero a_type becomes playable and joins the run's unlocks, if he was not playable yet.
	/// </summary>
	public static void UnlockPlayer(UnlockType a_type)
	{
		AddUnlock(a_type);
	}

	/// <summary>
	/// The weapon a_type can turn up and joins the run's unlocks, if it could not yet.
	/// </summary>
	public static void UnlockWeapon(UnlockType a_type)
	{
		AddUnlock(a_type);
	}

	/// <summary>
	/// The spell a_type can turn up and joins the run's unlocks, if it could not yet.
	/// </summary>
	public static void UnlockSpell(UnlockType a_type)
	{
		AddUnlock(a_type);
	}

	/// <summary>
	/// Unlocks what the run has earned, as the unlocks' descriptions say: the heroes beaten in the
	/// winter's story, Ghat and Midas for the spells held and the influence gained in all, the
	/// blessings for the blessing pages in the journal, a hero's spirit for beating him as a boss
	/// and the fire pillar for beating the Master Alchemist.
	/// </summary>
	public static void UnlockList()
	{
		Earn(UnlockType.UNLOCK_GilgameshPlayer, StoryManager.GetDefeatedGilgameshPlayer());
		Earn(UnlockType.UNLOCK_ChulainnPlayer, StoryManager.GetDefeatedChulainnPlayer());
		Earn(UnlockType.UNLOCK_GhatPlayer, PersistentManager.GetTotalJournalSpellDiscoveries() >= SPELLS_FOR_GHAT);
		Earn(UnlockType.UNLOCK_MidasPlayer, TotalInfluence() >= INFLUENCE_FOR_MIDAS);
		for (UnlockType blessing = UnlockType.UNLOCK_Kamoho; blessing <= UnlockType.UNLOCK_Tlaloc; ++blessing)
		{
			Earn(blessing, PersistentManager.GetTotalJournalAspectDiscoveries() >= DefinitionCountToUnlock(blessing));
		}
		Earn(UnlockType.UNLOCK_SpiritMemnon, BossManager.GetDefeated(EnemyType.ENEMY_BossPlayerMemnon));
		Earn(UnlockType.UNLOCK_SpiritTheseus, BossManager.GetDefeated(EnemyType.ENEMY_BossPlayerTheseus));
		Earn(UnlockType.UNLOCK_SpiritGilgamesh, BossManager.GetDefeated(EnemyType.ENEMY_BossPlayerGilgamesh));
		Earn(UnlockType.UNLOCK_SpiritChulainn, BossManager.GetDefeated(EnemyType.ENEMY_BossPlayerChulainn));
		Earn(UnlockType.UNLOCK_SpiritGhat, BossManager.GetDefeated(EnemyType.ENEMY_BossPlayerGhat));
		Earn(UnlockType.UNLOCK_SpiritMidas, BossManager.GetDefeated(EnemyType.ENEMY_BossPlayerMidas));
		Earn(UnlockType.UNLOCK_SpiritHanuman, BossManager.GetDefeated(EnemyType.ENEMY_BossPlayerHanuman));
		Earn(UnlockType.UNLOCK_FirePillar, BossManager.GetDefeated(EnemyType.ENEMY_BossAlchemist));
	}

	private static void Earn(UnlockType a_type, bool a_earned)
	{
		if (a_earned)
		{
			AddUnlock(a_type);
		}
	}

	/// <summary>
	/// The influence gained in all: in the runs before, as the Steam stats keep it, and in this one.
	/// </summary>
	private static int TotalInfluence()
	{
		int before = 0;
		if (Config.s_steamBuild && Steamworks.SteamInterface != null)
		{
			Steamworks.SteamInterface.Stats.GetStat(StatsType.STATS_INFLUENCE_GAINED.SteamID(), out before);
		}
		return before + int.Parse(GameStats.GetInfluenceGained(), NumberStyles.AllowThousands);
	}

	private static void AddUnlock(UnlockType a_type)
	{
		if (!a_type.IsUnlocked())
		{
			a_type.Unlock();
			s_unlocks.Add(a_type);
		}
	}
}
