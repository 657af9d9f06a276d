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
}
