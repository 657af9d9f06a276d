/*
 * Plays whole runs into the level's exit room to check each boss's intro talk, fight, fall and the
 * story and unlock state that follow. WalkToExitRoom boots a save built from name and value pairs,
 * starts at a chosen level and walks the hero along the path RunTests.PathTo gives to the exit
 * room. TalkUntil presses through dialogue and gathers every screen shown on the way, so lines
 * shown mid-talk can be asserted. Other tests call the StoryManager's choice of the winter boss
 * directly, or spawn a boss by hand to watch one attack.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// A run as Memnon from level a_level on a save holding a_save, walked into its exit room.
	/// </summary>
	internal static Module WalkToExitRoom(int a_level, params object[] a_save)
	{
		GameManager gameManager = Play.Boot(a_save);
		// Set after booting and before the presses that start the run, so the run begins at
		// a_level.
		Config.s_startingLevel = a_level;
		Play.Do("press Space", "wait 3", "press Space", "wait 0.5", "press Space", "wait 8");
		return WalkIntoExitRoom(gameManager);
	}

	/// <summary>
	/// Walks the hero of the run a_gameManager plays into its level's exit room.
	/// </summary>
	internal static Module WalkIntoExitRoom(GameManager a_gameManager)
	{
		Module exit = null;
		foreach (Module room in a_gameManager.Level.Modules)
		{
			// Keeps the last room flagged as the exit; if none is flagged, exit stays null and is
			// passed on to PathTo.
			exit = room.IsExitRoom ? room : exit;
		}
		// Armor enough that the hero lives through the rooms on the way.
		a_gameManager.ActivePlayers[0].GetComponent<Player>().AdjustArmoredHealth(100000);
		foreach (Direction side in RunTests.PathTo(a_gameManager.Level, exit))
		{
			RunTests.Walk(a_gameManager, side);
		}
		Play.Do("wait 0.5");
		return exit;
	}

	/// <summary>
	/// Presses Accept through a dialogue until a_done; what the screen showed on the way.
	/// </summary>
	internal static string TalkUntil(System.Func<bool> a_done)
	{
		string seen = Play.Screen();
		// Stops after 60 presses, about 18 seconds of play, so a dialogue that never reaches
		// a_done ends the loop instead of hanging.
		for (int i = 0; i < 60 && !a_done(); i++)
		{
			Play.Do("press Space", "wait 0.3");
			seen += "\n" + Play.Screen();
		}
		return seen;
	}

	static BossPlayer Boss()
	{
		// Assert.Single also fails the test when the room holds no boss or more than one.
		return (BossPlayer)Assert.Single(Object.FindObjectsOfType(typeof(BossPlayer)));
	}

	[Fact]
	public void GilgameshIsTheFirstWinterBossAndHisFallEndsTheStoryInAWin()
	{
		Module room = WalkToExitRoom(7);
		GameManager gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		Assert.True(room.IsBossRoom);
		Assert.IsType<BossGilgamesh>(Boss());
		Assert.Contains("You've made it.", Play.Screen());
		// The HUD state holds during the intro talk; the state is Active again once the boss's
		// health bar shows.
		Assert.Equal(GameManager.GameState.STATE_ActiveHUD, gameManager.State);
		Assert.Contains("I don't actually care.", TalkUntil(() => Play.Screen().Contains("Gilgamesh   2000/2000")));
		Assert.Equal(GameManager.GameState.STATE_Active, gameManager.State);

		Play.BeatEnemies();
		Play.Do("wait 0.5");
		Assert.Equal("GilgameshBossCutscene", gameManager.Level.CurrentModule.Instance.GetComponentInChildren<RoomEvent>().GetType().Name);
		Assert.Contains("this is your mess now.", TalkUntil(() => Application.loadedLevelName == "GameOver"));
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.True(StoryManager.GetDefeatedGilgameshPlayer());
		// The run ended in a win, so no death was counted.
		Assert.Equal(0, Play.IntStat("DEATHS"));
	}

	[Fact]
	public void ChulainnComesAfterGilgameshAndHisStoryLeadsBackToTheOpenRoom()
	{
		Module room = WalkToExitRoom(7, "DefeatedGilgameshPlayer", 1);
		GameManager gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		Assert.IsType<BossChulainn>(Boss());
		Assert.Contains("For whom do you bark?", TalkUntil(() => Play.Screen().Contains("Chulainn   2000/2000")));

		Play.BeatEnemies();
		Play.Do("wait 0.5");
		// After Chulainn falls, the story moves play to another room; TalkUntil then presses on
		// until the run is back in the boss room.
		Assert.NotSame(room, gameManager.Level.CurrentModule);
		Assert.Contains("Heheheh... you'll see.", TalkUntil(() => gameManager.Level.CurrentModule == room));
		Assert.True(StoryManager.GetDefeatedChulainnPlayer());
		Play.Do("wait 0.5");
		Assert.True(room.RoomChangeAllowed());
		Assert.True(room.Instance.transform.FindChild("JumpPad").gameObject.activeSelf);
		Assert.Equal(GameManager.GameState.STATE_Active, gameManager.State);
		// At least one Weapon_TierII lies loose in the room, with no Player at its root.
		Assert.Contains(Object.FindObjectsOfType(typeof(Weapon_TierII)), found => ((Weapon)found).transform.root.GetComponent<Player>() == null);
	}

	[Fact]
	public void OnceBothAreBeatenTheWinterBossFallsWithoutAStoryAndTheRoomOpens()
	{
		Module room = WalkToExitRoom(7, "DefeatedGilgameshPlayer", 1, "DefeatedChulainnPlayer", 1);
		BossPlayer boss = Boss();
		Assert.Contains("2000/2000", Play.Screen());
		Assert.False(room.RoomChangeAllowed());
		// The damage far exceeds the 2000 health shown, so one hit ends the fight.
		boss.TakeDamage(null, DamageType.DAMAGE_None, 100000, 0, Vector3.zero, 0f);
		Play.Do("wait 0.5");
		Assert.True(room.RoomChangeAllowed());
		Assert.DoesNotContain("2000", Play.Screen());
		Assert.Null(room.Instance.transform.FindChild("FinishBarrier"));
		Assert.True(room.Instance.transform.FindChild("JumpPad").gameObject.activeSelf);
	}

	[Fact]
	public void TheWinterBossIsNeverAHeroInPlayNorTheGod()
	{
		Play.Boot();
		// On a fresh save, a run with Gilgamesh and Memnon gets Chulainn as the winter boss.
		Assert.Equal(BossType.BOSS_Chulainn, StoryManager.GetWinterOneBoss(BossType.BOSS_Gilgamesh, BossType.BOSS_Memnon));
		StoryManager.SetDefeatedGilgameshPlayer();
		StoryManager.SetDefeatedChulainnPlayer();
		StoryManager.SetAstralBoss(BossType.BOSS_Ghat);
		// Asked 50 times, so a choice that varies between calls has many chances to land on one of
		// the excluded bosses.
		for (int i = 0; i < 50; i++)
		{
			Assert.DoesNotContain(StoryManager.GetWinterOneBoss(BossType.BOSS_Midas, BossType.BOSS_Theseus), new[] { BossType.BOSS_Midas, BossType.BOSS_Theseus, BossType.BOSS_Ghat });
		}
	}

	[Fact]
	public void AHerosDashTrailStrikesTheHeroOnTheFloorItCrosses()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		BossPlayer boss = EnemyType.ENEMY_BossPlayerTheseus.Spawn(new Vector3(10f, 1.1f, 0f)) as BossPlayer;
		// With its AI off and the trail bounds fixed from -18 to 18 at floor height, the boss only
		// dashes along the floor the hero stands on.
		boss.GetComponent<EnemyAI>().enabled = false;
		boss.DashTrailLeftPosition = -18f;
		boss.DashTrailRightPosition = 18f;
		boss.DashTrailBottomPosition = 0f;
		hero.transform.position = new Vector3(-10f, 1.1f, 0f);
		Play.Do("wait 5.5");
		// At 5.5 seconds the hero is untouched at 600. By 8 seconds the boss has dashed to x =
		// -18, across the hero at -10, and the trail has taken 100.
		Assert.Equal(600, hero.CurrentHealth);
		Play.Do("wait 2.5");
		Assert.Equal(-18f, boss.transform.position.x, 1);
		Assert.Equal(500, hero.CurrentHealth);
	}

	/// <summary>
	/// A run walked into the astral god's room, through his and the hero's speeches.
	/// </summary>
	static BossFinal MeetTheAstralGod(out string a_talk)
	{
		WalkToExitRoom(9);
		BossFinal boss = (BossFinal)Assert.Single(Object.FindObjectsOfType(typeof(BossFinal)));
		a_talk = TalkUntil(() => Play.Screen().Contains("Ascended"));
		return boss;
	}

	[Fact]
	public void TheAstralGodSpeaksFightsRevivesOnceAndHisFallMakesTheHeroTheGod()
	{
		string talk;
		BossFinal boss = MeetTheAstralGod(out talk);
		GameManager gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		Assert.Contains("Now begone, and rejoin the ants.", talk);
		Assert.Contains("Oh, I'll do more than that.", talk);
		Assert.Contains("Ascended Hanuman   3000/3000", Play.Screen());

		Play.Do("wait 6");
		Assert.True(boss.IsShielded);
		// The shield's push is over: the hero walks again.
		float x = hero.transform.position.x;
		Play.Do("hold D 0.5");
		Assert.True(hero.transform.position.x > x + 3f);
		// Destroying the three items the god spawned drops his shield within the next five
		// seconds.
		foreach (BossFinalWeapon item in new BossFinalWeapon[] { boss.SpawnedWeapon, boss.SpawnedSpell, boss.SpawnedAspect })
		{
			item.TakeDamage(hero, DamageType.DAMAGE_Melee, 100000, 0, Vector3.zero, 0f);
		}
		Play.Do("wait 5");
		Assert.False(boss.IsShielded);
		boss.TakeDamage(hero, DamageType.DAMAGE_Melee, 100000, 0, Vector3.zero, 0f);
		Play.Do("wait 1");
		Assert.Contains("Impressive...", Play.Screen());
		Play.Do("wait 1.5");
		Assert.Contains("But not enough!", Play.Screen());
		Play.Do("wait 3");
		// The god revives once at half his MaxHealth, 1500 of the 3000 shown.
		Assert.Equal(boss.MaxHealth / 2, boss.CurrentHealth);

		boss.TakeDamage(hero, DamageType.DAMAGE_GenericBreath, 100000, 0, Vector3.zero, 0f);
		Assert.Contains("A new age of justice begins.", TalkUntil(() => Application.loadedLevelName == "GameOver"));
		Assert.Equal("GameOver", Application.loadedLevelName);
		// Beating the god as Memnon makes Memnon the astral boss and locks him, while Hanuman is
		// unlocked.
		Assert.Equal(BossType.BOSS_Memnon, StoryManager.GetAstralBoss());
		Assert.False(PersistentManager.GetMemnonUnlocked());
		Assert.True(PersistentManager.GetHanumanUnlocked());
		Assert.Equal(UnlockType.UNLOCK_Memnon, UnlockManager.LockedCharacter);
		Assert.Contains(UnlockType.UNLOCK_Hanuman, UnlockManager.Unlocks);
		Assert.True(Play.Achieved("ACH_BEAT_GAME_MEM"));
		Assert.Equal(1, Play.IntStat("TOTAL_WINS"));
	}

	[Fact]
	public void WhileHisShieldStandsOnlyBurnsPoisonAspectsAndBreathsHurtTheAstralGod()
	{
		string talk;
		BossFinal boss = MeetTheAstralGod(out talk);
		Play.Do("wait 1");
		Assert.True(boss.IsShielded);
		boss.TakeDamage(null, DamageType.DAMAGE_Melee, 100, 0, Vector3.zero, 0f);
		boss.TakeDamage(null, DamageType.DAMAGE_Spell, 100, 0, Vector3.zero, 0f);
		// The melee and spell hits change nothing. The four listed types at 100 each then take
		// 400, leaving 2600.
		Assert.Equal(3000, boss.CurrentHealth);
		foreach (DamageType type in new[] { DamageType.DAMAGE_FireDOT, DamageType.DAMAGE_PoisonDOT, DamageType.DAMAGE_GenericAspect, DamageType.DAMAGE_GenericBreath })
		{
			boss.TakeDamage(null, type, 100, 0, Vector3.zero, 0f);
		}
		Assert.Equal(2600, boss.CurrentHealth);
	}
}
