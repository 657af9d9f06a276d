/*
 * Exercises a level's special rooms: Agni's altar, Balor's onslaught, Zephyrus's trial and the
 * Master Alchemist's lab. StartRunWith rerolls runs until the level holds the wanted prefab, and
 * Room finds that module. WalkInto then follows RunTests.PathTo to it, so each test begins
 * standing in the event room with its text on screen.
 */
using UnityEngine;
using Xunit;

public class EventTests
{
	/// <summary>
	/// Starts runs until the first level holds a room built from the prefab a_prefab.
	/// </summary>
	internal static GameManager StartRunWith(string a_prefab)
	{
		GameManager gameManager = null;
		// At most 60 runs are started; if none has the room, the last run is returned and Room on
		// it gives null.
		for (int i = 0; i < 60 && (gameManager == null || Room(gameManager, a_prefab) == null); i++)
		{
			gameManager = Play.StartRun();
		}
		return gameManager;
	}

	internal static Module Room(GameManager a_gameManager, string a_prefab)
	{
		Module found = null;
		foreach (Module room in a_gameManager.Level.Modules)
		{
			// Modules without a Prefab are skipped, and when several match, the last one in
			// Modules wins.
			found = room.Prefab != null && room.Prefab.name == a_prefab ? room : found;
		}
		return found;
	}

	/// <summary>
	/// A run whose first level holds a_prefab, walked into that room.
	/// </summary>
	static GameManager WalkInto(string a_prefab)
	{
		GameManager gameManager = StartRunWith(a_prefab);
		foreach (Direction side in RunTests.PathTo(gameManager.Level, Room(gameManager, a_prefab)))
		{
			RunTests.Walk(gameManager, side);
		}
		Play.Do("wait 0.2");
		return gameManager;
	}

	static Player Hero(GameManager a_gameManager)
	{
		return a_gameManager.ActivePlayers[0].GetComponent<Player>();
	}

	[Fact]
	public void AgnisAltarTakesAHeartForInfluenceUpTo999AndOnceBrokenStaysBroken()
	{
		GameManager gameManager = WalkInto("AgniRoom");
		Module room = Room(gameManager, "AgniRoom");
		Assert.Contains("Sacrifice health to Agni and be rewarded.", Play.Screen());
		Player hero = Hero(gameManager);
		AgniAltar altar = room.Instance.GetComponentInChildren<AgniAltar>();
		// Each touch costs 100 health and adds influence, but influence stops at 999, so from 970
		// it ends at exactly 999.
		Player.CurrentInfluence = 970;
		// From 2.2 left of the altar, a tenth of a second walking right touches it once.
		hero.transform.position = altar.transform.position + Vector3.left * 2.2f;
		int health = hero.CurrentHealth;
		Play.Do("hold D 0.1");
		Assert.Equal(health - 100, hero.CurrentHealth);
		Assert.Equal(999, Player.CurrentInfluence);
		Play.Do("wait 0.2");
		// One touch in forty also brings Agni's blessing, which breaks the altar at once.
		Assert.Contains(altar.m_shouldDestroy ? "Agni grants you his blessing." : "Agni is pleased. You gain influence.", Play.Screen());

		// The rare blessing breaks the altar, and it stays broken.
		altar.m_shouldDestroy = true;
		Play.Do("wait 0.2");
		Assert.Contains("Agni grants you his blessing.", Play.Screen());
		Direction side = Direction.DIRECTION_Left;
		// Tries directions in enum order from DIRECTION_Left until one has an exit to an unlocked
		// neighbour. The hero then leaves through it and comes back, so the room is entered again.
		while (!room.HasExit(side) || gameManager.Level.GetNeighbour(room, side).IsLocked)
		{
			side++;
		}
		RunTests.Walk(gameManager, side);
		RunTests.Walk(gameManager, LevelManager.Opposite(side));
		Play.Do("wait 0.2");
		Assert.Equal(room, gameManager.Level.CurrentModule);
		Assert.Contains("You have no business here.", Play.Screen());
		Assert.False(room.Instance.GetComponentInChildren<AgniRoom>().m_altar.gameObject.activeSelf);
	}

	[Fact]
	public void AgnisAltarTakingTheLastHeartEndsTheRun()
	{
		GameManager gameManager = WalkInto("AgniRoom");
		Player hero = Hero(gameManager);
		// Brings health to exactly 100, the cost of one touch, so the sacrifice empties it.
		hero.AdjustHealth(100 - hero.CurrentHealth);
		hero.transform.position = Room(gameManager, "AgniRoom").Instance.GetComponentInChildren<AgniAltar>().transform.position + Vector3.left * 2.2f;
		Play.Do("hold D 0.1", "wait 12");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal(1, Play.IntStat("DEATHS"));
	}

	[Fact]
	public void BalorsOnslaughtLocksTheRoomThirtySecondsCountingDownThenGivesASpirit()
	{
		GameManager gameManager = WalkInto("BalorRoom");
		Module room = Room(gameManager, "BalorRoom");
		// Shamash's breath keeps the hero unhurt: the eye fires down on him all the while.
		Hero(gameManager).gameObject.AddComponent<ShamashBreathEffect>().Initialize(60f);
		Assert.Contains("Survive Balor's Onslaught.", Play.Screen());
		// After 3.5 s the room is locked and one eye is out, and 10 s later 20 seconds remain. The
		// 22 s after that pass the end of the count, so the room opens and leaves a Spirit pickup.
		Play.Do("wait 3.5");
		Assert.True(room.ForceLock);
		Assert.Single(Object.FindObjectsOfType(typeof(BalorEventEye)));
		Play.Do("wait 10");
		Assert.Contains("20 seconds remaining.", Play.Screen());
		Assert.False(room.RoomChangeAllowed());
		Play.Do("wait 22");
		Assert.True(room.RoomChangeAllowed());
		Assert.Contains("Well done.", Play.Screen());
		Assert.Contains(Object.FindObjectsOfType(typeof(Pickup)), found => ((Pickup)found).m_pickupType == Pickup.PickupType.PICKUP_Spirit);
	}

	[Fact]
	public void ZephyrussTrialLendsHisPowerInPlaceOfTheHerosAndItsGoalGivesHisAspect()
	{
		GameManager gameManager = StartRunWith("TrialZephyrus");
		Player hero = Hero(gameManager);
		// Agni's aspect goes on first so the trial can be seen taking it away and the goal giving
		// it back.
		hero.EquipAspect(new AspectOfAgni(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Module room = Room(gameManager, "TrialZephyrus");
		foreach (Direction side in RunTests.PathTo(gameManager.Level, room))
		{
			RunTests.Walk(gameManager, side);
		}
		Play.Do("wait 0.2");
		Assert.Contains("Trial: Zephyrus replaces your powers with double jump", Play.Screen());
		// During the trial the weapon aspect slot is empty, Zephyrus fills the player slot and
		// spirit buffs are off.
		Assert.Empty(hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon));
		Assert.IsType<AspectOfZephyrus>(Assert.Single(hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player)));
		Assert.False(hero.SpiritBuffsEnabled);

		// Placing the hero on the AspectTrialRoom object reaches the goal.
		hero.transform.position = room.Instance.GetComponentInChildren<AspectTrialRoom>().transform.position;
		Play.Do("wait 0.2");
		Assert.Contains("Well done. Accept this gift.", Play.Screen());
		Assert.IsType<AspectOfAgni>(Assert.Single(hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon)));
		Assert.True(hero.SpiritBuffsEnabled);
		Assert.Contains(Object.FindObjectsOfType(typeof(Pickup)), found => ((Pickup)found).m_pickupType == Pickup.PickupType.PICKUP_Aspect);
	}

	[Fact]
	public void TheMasterAlchemistHoldsTheExitRoomBeforeWinterUntilHeFalls()
	{
		GameManager gameManager = Play.Boot();
		// The starting level is set before the menu presses start the run, so the run begins at
		// level 6, whose exit room is the boss lab.
		Config.s_startingLevel = 6;
		Play.Do("press Space", "wait 3", "press Space", "wait 0.5", "press Space", "wait 8");
		Assert.Equal(6, gameManager.LevelNum);
		Module lab = null;
		foreach (Module room in gameManager.Level.Modules)
		{
			lab = room.IsExitRoom ? room : lab;
		}
		Assert.True(lab.IsBossRoom);
		// The huge armor and, later, Shamash's breath keep the hero alive on the walk and in the
		// fight.
		Hero(gameManager).AdjustArmoredHealth(100000);
		foreach (Direction side in RunTests.PathTo(gameManager.Level, lab))
		{
			RunTests.Walk(gameManager, side);
		}
		Hero(gameManager).gameObject.AddComponent<ShamashBreathEffect>().Initialize(60f);
		Play.Do("wait 1");
		BossAlchemist boss = (BossAlchemist)Assert.Single(Object.FindObjectsOfType(typeof(BossAlchemist)));
		Assert.Contains("2000/2000", Play.Screen());
		Assert.True(lab.ForceLock);
		Assert.True(boss.m_Cauldron.activeSelf);
		Play.Do("wait 5");

		// 5000 is more than the boss's 2000 health, and ClearRoom then deals with whatever else is
		// left so the room can open.
		boss.TakeDamage(Hero(gameManager), DamageType.DAMAGE_Melee, 5000, 0, Vector3.zero, 0f);
		Play.ClearRoom(gameManager);
		Play.Do("wait 0.5");
		Assert.True(lab.RoomChangeAllowed());
		Assert.DoesNotContain("2000", Play.Screen());
		// The lab's reward is a tier II weapon that no player holds, and its jump pad is switched
		// on.
		Assert.Contains(Object.FindObjectsOfType(typeof(Weapon_TierII)), found => ((Weapon)found).transform.root.GetComponent<Player>() == null);
		Assert.True(lab.Instance.transform.FindChild("JumpPad").gameObject.activeSelf);
	}
}
