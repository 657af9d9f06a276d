using System.Collections.Generic;

/// <summary>
/// What a run has unlocked, and the hero it locked by making him the god, shown when the run ends.
/// </summary>
public static class UnlockManager
{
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

	private static void AddUnlock(UnlockType a_type)
	{
		if (!a_type.IsUnlocked())
		{
			a_type.Unlock();
			s_unlocks.Add(a_type);
		}
	}
}
