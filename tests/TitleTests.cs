/*
 * Tests the title screen end to end through Play. Boot starts a fresh game, optionally seeded with
 * save entries given as alternating names and values. Do feeds scripted key and pad inputs with
 * waits between them. Screen returns the menu text, with each highlight colour in parentheses.
 * Each test asserts on that text, the loaded level name and GameManager state; the waits give
 * menus and scene loads time to finish before the next input.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	static GameManager Boot(params object[] a_save)
	{
		return Play.Boot(a_save);
	}

	static void Do(params string[] a_commands)
	{
		Play.Do(a_commands);
	}

	static string Screen()
	{
		return Play.Screen();
	}

	/// <summary>
	/// Index 0 is player one, the keyboard player in these tests.
	/// </summary>
	static Player Hero(GameManager a_gameManager, int a_index)
	{
		return a_gameManager.ActivePlayers[a_index].GetComponent<Player>();
	}

	[Fact]
	public void TheTitleMenuShowsItsEntriesAndTheHighlightWraps()
	{
		Boot();
		// The highlight starts on START GAME; one W reaches Leaderboards, a second wraps round to
		// QUIT, and two S presses bring it back.
		Assert.Equal("Leaderboards\n[Selector]   START GAME (green)\nTUTORIAL\nOPTIONS\nQUIT", Screen());
		Do("press W", "wait 0.3");
		Assert.Contains("Leaderboards (green)", Screen());
		Do("press W", "wait 0.3");
		Assert.Contains("QUIT (green)", Screen());
		Do("press S", "wait 0.3", "press S", "wait 0.3");
		Assert.Contains("START GAME (green)", Screen());
	}

	[Fact]
	public void TwoPlayersPickHeroesAndBeginARun()
	{
		GameManager gameManager = Boot();
		Do("press Space", "wait 3");
		Assert.StartsWith("Memnon   [AspectIcon]     2   2   1   [AspectIcon]   Press Start To Join", Screen());

		// Player two joins on a pad and cannot take the hero player one has locked in, until
		// player one frees him again.
		Do("pad1 16", "wait 0.5", "press Space", "wait 0.3", "pad1 16", "wait 0.3");
		// Escape frees player one's Memnon, so the pad's next join input now locks him for player
		// two; the scene stays Title.
		Do("press Escape", "wait 0.3", "pad1 16", "wait 0.3");
		Assert.Equal("Title", Application.loadedLevelName);
		// D moves player one on to Theseus; with both heroes locked in, the difficulty menu opens.
		Do("press D", "wait 0.3", "press Space", "wait 0.5");
		Assert.StartsWith("DIFFICULTY", Screen());

		// Space accepts the default highlighted Normal; the long wait covers the level load.
		Do("press Space", "wait 6");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.Equal(GameManager.GameDifficulty.DIFFICULTY_Normal, gameManager.Difficulty);
		Assert.Equal(2, gameManager.ActivePlayers.Length);
		Assert.True(Hero(gameManager, 0) is Theseus);
		Assert.Equal(InputType.INPUT_Keyboard, Hero(gameManager, 0).ControllerType);
		Assert.True(Hero(gameManager, 1) is Memnon);
		Assert.Equal(InputType.INPUT_JoystickOne, Hero(gameManager, 1).ControllerType);
		// PlayerNum counts from 1, so the second player reports 2.
		Assert.Equal(2, Hero(gameManager, 1).PlayerNum);
		Assert.Equal("Theseus", GameStats.GetStatsFor(0));
		Assert.Equal("Memnon", GameStats.GetStatsFor(1));
	}

	[Fact]
	public void OnlyHeroesTheSaveHasUnlockedCanBeLockedIn()
	{
		Boot();
		// Two D presses move from Memnon to the third hero, which a fresh save shows as LOCKED and
		// Space cannot confirm.
		Do("press Space", "wait 3", "press D", "wait 0.3", "press D", "wait 0.3");
		Assert.StartsWith("LOCKED", Screen());
		Do("press Space", "wait 0.5");
		Assert.StartsWith("LOCKED", Screen());

		GameManager gameManager = Boot("Unlocked_PLAYER_Gilgamesh", 1);
		Do("press Space", "wait 3", "press D", "wait 0.3", "press D", "wait 0.3");
		Assert.StartsWith("Gilgamesh   [AspectIcon]     3   2   1", Screen());
		Do("press Space", "wait 0.5");
		Assert.StartsWith("DIFFICULTY", Screen());
		// Memnon is index 0, so two steps right give index 2.
		Assert.Equal(2, gameManager.PlayerIndices[0]);
	}

	[Fact]
	public void PlayerTwoCanLeaveBeforeLockingIn()
	{
		Boot();
		// Once the pad joins, the join prompt disappears; the other pad input removes player two,
		// and player one can then go on alone.
		Do("press Space", "wait 3", "pad1 16", "wait 0.5");
		Assert.DoesNotContain("Press Start To Join", Screen());
		Do("pad1 17", "wait 0.5");
		Assert.Contains("Press Start To Join", Screen());
		Do("press Space", "wait 0.5");
		Assert.StartsWith("DIFFICULTY", Screen());
	}

	[Fact]
	public void RageIsRefusedUntilTheGameHasBeenBeaten()
	{
		Boot();
		Do("press Space", "wait 3", "press Space", "wait 0.5", "press S", "wait 0.3");
		// Rage Mode is shown grey on a save that has not beaten the game.
		Assert.Equal("DIFFICULTY (black)\nBaby Mode (green)\nNormal Mode\nRage Mode (grey)", Screen());

		GameManager gameManager = Boot("DefeatedGameWith_PLAYER_Memnon", 1);
		Do("press Space", "wait 3", "press Space", "wait 0.5", "press S", "wait 0.3");
		Assert.Contains("Rage Mode (green)", Screen());
		Do("press Space", "wait 6");
		Assert.Equal(GameManager.GameDifficulty.DIFFICULTY_Rage, gameManager.Difficulty);
		Assert.Equal("GameLevel", Application.loadedLevelName);
	}

	[Fact]
	public void TheTutorialStartsWithTheFirstSelectableHero()
	{
		GameManager gameManager = Boot();
		// One S from START GAME highlights TUTORIAL.
		Do("press S", "wait 0.3", "press Space", "wait 6");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.True(Hero(gameManager, 0) is Memnon);

		// Saving 0 under Memnon's unlock entry skips him, so Theseus becomes the first selectable
		// hero.
		gameManager = Boot("Unlocked_PLAYER_Memnon", 0);
		Do("press S", "wait 0.3", "press Space", "wait 6");
		Assert.True(Hero(gameManager, 0) is Theseus);
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Boot();
		// Two W presses wrap from START GAME round to QUIT.
		Do("press W", "wait 0.3", "press W", "wait 0.3", "press Space");
		Assert.True(Engine.QuitRequested);
	}
}
