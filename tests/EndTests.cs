/*
 * Drives runs to their end screens and checks what they record: the results text from Play.Screen,
 * stats, achievements, saved unlocks and the leaderboard. DieToAGrunt and BeatTheAstralGod are the
 * two ways in, one a loss with a grunt as killer and the other a win over BossFinal. Tests then
 * press through to the restart, the unlock screen, the credits or the title.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class EndTests
{
	/// <summary>
	/// A run on a save holding a_save whose hero falls to a grunt, waited into the results screen.
	/// </summary>
	static GameManager DieToAGrunt(params object[] a_save)
	{
		GameManager gameManager = Play.StartRun(a_save);
		// The grunt is spawned only to be the source of the blow, which makes it the Nemesis on
		// the results screen.
		Enemy grunt = EnemyType.ENEMY_Grunt.Spawn(new Vector3(-6f, 1.1f, 0f));
		gameManager.ActivePlayers[0].GetComponent<Player>().TakeDamage(grunt, DamageType.DAMAGE_Melee, 600, 0, Vector3.zero, 0f);
		Play.Do("wait 15");
		return gameManager;
	}

	/// <summary>
	/// Through the astral god's speech and two breaths, the second after his revive, into the win.
	/// </summary>
	static void BeatTheAstralGod()
	{
		BossTests.TalkUntil(() => Play.Screen().Contains("Ascended"));
		BossFinal boss = (BossFinal)Assert.Single(Object.FindObjectsOfType(typeof(BossFinal)));
		boss.TakeDamage(null, DamageType.DAMAGE_GenericBreath, 100000, 0, Vector3.zero, 0f);
		// The six-second wait spans the revive, so the second breath strikes the revived boss.
		Play.Do("wait 6");
		boss.TakeDamage(null, DamageType.DAMAGE_GenericBreath, 100000, 0, Vector3.zero, 0f);
		BossTests.TalkUntil(() => Application.loadedLevelName == "GameOver");
	}

	[Fact]
	public void AHeroKilledByAWormsSpitHasTheWormForNemesis()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		// AdjustHealth takes a change, not a target, so passing 25 minus the current health leaves
		// exactly 25.
		hero.AdjustHealth(25 - hero.CurrentHealth);
		EnemyType.ENEMY_SpitWorm.Spawn(new Vector3(14f, 1.1f, 0f));
		// Walking right for 1.6 seconds brings the hero into reach of the worm at x 14.
		Play.Do("hold D 1.6", "wait 15");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Contains("Nemesis:   Spit Worm", Play.Screen());
	}

	[Fact]
	public void ADeathReachesTheResultsWithTheRunsStatsAndRestartBeginsLevelOne()
	{
		GameManager gameManager = DieToAGrunt();
		Assert.Equal("GameOver", Application.loadedLevelName);
		string screen = Play.Screen();
		Assert.Contains("Spring (black)\nMemnon (black)", screen);
		// 600 damage is shown as 6 hearts, 100 health to a heart, and the stat below keeps the raw
		// 600.
		Assert.Contains("Damage Taken:   6 Hearts", screen);
		Assert.Contains("Nemesis:   Grunt", screen);
		Assert.Contains("Rooms Visited:   1", screen);
		Assert.Contains("Quit   Restart (green)", screen);
		Assert.True(File.Exists(Application.persistentDataPath + "/Deathshot.png"));
		Assert.Equal(600, Play.IntStat("DAMAGE_TAKEN"));

		// Space picks Restart, the choice shown green, and the new run starts over at level 1.
		Play.Do("press Space", "wait 12");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.Equal(1, gameManager.LevelNum);
		Assert.Contains("P1 Memnon", Play.Screen());
	}

	[Fact]
	public void AnEarnedUnlockIsShownThenSavedAndQuitLeadsToTheTitlesHeroGrid()
	{
		// With DefeatedGilgameshPlayer set to 1 in the save, the death grants exactly the
		// Gilgamesh unlock and stores it in PersistentManager.
		DieToAGrunt("DefeatedGilgameshPlayer", 1);
		Assert.Equal(new[] { UnlockType.UNLOCK_GilgameshPlayer }, UnlockManager.Unlocks);
		Assert.True(PersistentManager.GetGilgameshUnlocked());
		Play.Do("press Space", "wait 0.5");
		Assert.Contains("Gilgamesh", Play.Screen());
		Assert.Contains("Defeated Gilgamesh in Martial Combat", Play.Screen());

		// A moves the choice to Quit before Space, which leads to Title, where the hero grid lists
		// Gilgamesh as unlocked.
		Play.Do("press A", "wait 0.2", "press Space", "wait 8");
		Assert.Equal("Title", Application.loadedLevelName);
		Play.Do("press Space", "wait 3");
		Assert.Contains("[Gilgamesh]", Play.Screen());
		Assert.DoesNotContain("[LockedGilgamesh]", Play.Screen());
	}

	[Fact]
	public void AWinRollsTheCreditsUploadsItsTimeAndShowsTheNewGodBeforeTheTitle()
	{
		BossTests.WalkToExitRoom(9);
		BeatTheAstralGod();
		Play.Do("wait 3");
		Assert.Contains("Quit (green)", Play.Screen());
		Assert.DoesNotContain("Restart", Play.Screen());
		// A win posts its run time, so the normal fastest-time board holds exactly one entry.
		Assert.Single(SteamTests.Board(LeaderboardType.LEADERBOARD_FastestTimeNormal));
		Assert.True(Play.Achieved("ACH_BEAT_GAME_ZERO_BLESSINGS"));
		Assert.True(Play.Achieved("ACH_BEAT_GAME_WITH_STARTER_ITEMS"));
		Assert.False(Play.Achieved("ACH_BEAT_GAME_ZERO_BLESSINGS_RAGE"));

		Play.Do("press Space", "wait 0.5");
		Assert.Contains("Character Locked", Play.Screen());
		Assert.Contains("A New God Has Ascended", Play.Screen());
		Play.Do("wait 5");
		Assert.Contains("Overthrew Hanuman's Rule", Play.Screen());
		Play.Do("press Space", "wait 8");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void TheJournalTheInfluenceInAllAndTheBossesBeatenEarnTheirUnlocks()
	{
		GameManager gameManager = Play.StartRun();
		// Three aspect pages, four spell pages, 2999 influence and Theseus beaten earn exactly
		// these three unlocks.
		for (JournalPage page = JournalPage.PAGE_AspectStart + 1; page <= JournalPage.PAGE_AspectStart + 3; ++page)
		{
			page.Discover(gameManager.GUI);
		}
		for (JournalPage page = JournalPage.PAGE_SpellStart + 1; page <= JournalPage.PAGE_SpellStart + 4; ++page)
		{
			page.Discover(gameManager.GUI);
		}
		Player.CurrentInfluence += 2999;
		BossManager.SetDefeated(EnemyType.ENEMY_BossPlayerTheseus);
		UnlockManager.UnlockList();
		Assert.Equal(new[] { UnlockType.UNLOCK_Kamoho, UnlockType.UNLOCK_Shamash, UnlockType.UNLOCK_SpiritTheseus }, UnlockManager.Unlocks);

		(JournalPage.PAGE_SpellStart + 5).Discover(gameManager.GUI);
		Player.CurrentInfluence += 1;
		UnlockManager.UnlockList();
		Assert.Contains(UnlockType.UNLOCK_GhatPlayer, UnlockManager.Unlocks);
		Assert.Contains(UnlockType.UNLOCK_MidasPlayer, UnlockManager.Unlocks);
		Assert.True(PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheHeadstrong));
	}

	[Fact]
	public void ARestartedRunThatTakesNoBlessingWinsTheZeroBlessingAchievement()
	{
		GameManager gameManager = Play.Boot();
		Config.s_startingLevel = 9;
		Play.Do("press Space", "wait 3", "press Space", "wait 0.5", "press Space", "wait 8");
		// The flag is set on the first run only; the achievement after the restart shows it does
		// not carry over.
		gameManager.EquippedAspectThisRun = true;
		gameManager.ActivePlayers[0].GetComponent<Player>().TakeDamage(null, DamageType.DAMAGE_Melee, 600, 0, Vector3.zero, 0f);
		Play.Do("wait 15", "press Space", "wait 12");
		Assert.Equal(9, gameManager.LevelNum);

		BossTests.WalkIntoExitRoom(gameManager);
		BeatTheAstralGod();
		Assert.True(Play.Achieved("ACH_BEAT_GAME_ZERO_BLESSINGS"));
	}

	[Fact]
	public void OnlyAWinInRageModeEarnsTheRageAchievements()
	{
		// DefeatedGameWith_PLAYER_Memnon in the save opens Rage difficulty, which S then selects,
		// as the next assertion confirms.
		GameManager gameManager = Play.Boot("DefeatedGameWith_PLAYER_Memnon", 1);
		Config.s_startingLevel = 9;
		Play.Do("press Space", "wait 3", "press Space", "wait 0.5", "press S", "wait 0.3", "press Space", "wait 8");
		Assert.Equal(GameManager.GameDifficulty.DIFFICULTY_Rage, gameManager.Difficulty);
		BossTests.WalkIntoExitRoom(gameManager);
		BeatTheAstralGod();
		Assert.True(Play.Achieved("ACH_BEAT_GAME_ZERO_BLESSINGS_RAGE"));
		Assert.True(Play.Achieved("ACH_BEAT_GAME_WITH_STARTER_ITEMS_RAGE"));
		Assert.Single(SteamTests.Board(LeaderboardType.LEADERBOARD_FastestTimeRage));
	}

	[Fact]
	public void AClickOnRestartAfterQuitIsIgnored()
	{
		DieToAGrunt();
		// A Restart clicked after Quit is ignored, and the game still ends on the Title scene.
		Play.Do("click Quit", "click Restart", "wait 8");
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
