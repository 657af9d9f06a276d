/*
 * Drives the title screen's options menu through the Play harness and checks each entry by its
 * rendered text. Menus are steered with S and W to move, Space to accept and Escape to go back;
 * the waits let each panel's transition finish before the screen is read. OpenOptions must run
 * from the title, after which Choose counts entries down from Back. Persistence tests change a
 * setting, restart with Play.Restart and read it again, and the save and leaderboard tests seed
 * state through Play.Boot or the leaderboard calls before opening the menus.
 */
using ManagedSteam;
using UnityEngine;
using Xunit;

public class OptionsTests
{
	/// <summary>
	/// From the title, opens OPTIONS and waits for its panel.
	/// </summary>
	static void OpenOptions()
	{
		// Two presses of S from START GAME reach OPTIONS; 2.5 s lets its panel come in.
		Play.Do("press S", "wait 0.3", "press S", "wait 0.3", "press Space", "wait 2.5");
	}

	/// <summary>
	/// From Back at the top of OPTIONS, moves a_downs entries down and accepts.
	/// </summary>
	static void Choose(int a_downs)
	{
		for (int i = 0; i < a_downs; ++i)
		{
			Play.Do("press S", "wait 0.3");
		}
		Play.Do("press Space", "wait 0.5");
	}

	[Fact]
	public void OptionsListItsEntriesWrapAndLeadBackToTheTitle()
	{
		Play.Boot();
		OpenOptions();
		Assert.Equal("OPTIONS (black)\nBack (green)\nDiscoveries\nSettings\nControls\nCredits\nDelete Save Data", Play.Screen());
		// W from Back wraps around to the last entry, and S from there wraps back to Back.
		Play.Do("press W", "wait 0.3");
		Assert.Contains("Delete Save Data (green)", Play.Screen());
		Play.Do("press S", "wait 0.3", "press Space", "wait 3");
		Assert.Contains("START GAME (green)", Play.Screen());

		OpenOptions();
		Play.Do("press Escape", "wait 3");
		Assert.Contains("START GAME (green)", Play.Screen());
	}

	[Fact]
	public void TheJournalShowsEachTabsDiscoveries()
	{
		Play.Boot("Discovered_PAGE_AspectOfZephyrus", 1);
		OpenOptions();
		Choose(1);
		// The star marks an unseen discovery on the Blessings tab; the 1 at the end is the page
		// number.
		Assert.Equal("Journal\n[Blessings 1/21*]   Breaths 0/21   Spirits 0/57   Weapons 0/16   Spells 0/14\n< Undiscovered > (green)\n1", Play.Screen());

		// Seeing the new discovery clears its mark; pages and tabs wrap.
		Play.Do("press D", "wait 0.3");
		Assert.Contains("< Aspect Of Zephyrus > (green)", Play.Screen());
		Assert.Contains("[Blessings 1/21]", Play.Screen());
		// Two presses of A from page 2 go to page 1 and then wrap to the last page, 21.
		Play.Do("press A", "wait 0.3", "press A", "wait 0.3");
		Assert.EndsWith("\n21", Play.Screen());
		// Q from Blessings wraps to the last tab, Spells, and two presses of E from there go to
		// Blessings and then Breaths.
		Play.Do("press Q", "wait 0.3");
		Assert.Contains("[Spells 0/14]", Play.Screen());
		Play.Do("press E", "wait 0.3", "press E", "wait 0.3");
		Assert.Contains("[Breaths 0/21]", Play.Screen());

		Play.Do("press Escape", "wait 0.5");
		Assert.Contains("Discoveries (green)", Play.Screen());
	}

	[Fact]
	public void SettingsChangeAndAreKeptAcrossARestart()
	{
		Play.Boot();
		OpenOptions();
		Choose(2);
		Assert.Contains("Eight-Way Aiming: Off (green)", Play.Screen());
		Play.Do("press Space", "wait 0.3");
		Assert.Contains("Eight-Way Aiming: On (green)", Play.Screen());
		// Space on Minimap cycles its mode to Level Map.
		Play.Do("press S", "wait 0.3", "press Space", "wait 0.3");
		Assert.Contains("Minimap: Level Map (green)", Play.Screen());
		Play.Do("press Escape", "wait 0.5");
		Assert.Contains("Settings (green)", Play.Screen());

		Play.Restart();
		OpenOptions();
		Choose(2);
		Assert.Contains("Eight-Way Aiming: On (green)", Play.Screen());
	}

	[Fact]
	public void ControlsAreReboundInTurnRestoredAndKeptAcrossARestart()
	{
		Play.Boot();
		OpenOptions();
		Choose(3);
		Assert.Contains("Up   [Keyboard_Black_W]", Play.Screen());
		Play.Do("press Space", "wait 0.3");
		Assert.Contains("Press any key to bind to Up", Play.Screen());
		// Up and Dash Right change places; every other control keeps its key.
		foreach (string key in new[] { "E", "S", "A", "D", "Mouse0", "Mouse1", "Space", "F", "Q", "W", "LeftShift", "R", "Tab", "Escape", "Space", "Escape" })
		{
			Play.Do("press " + key);
		}
		Play.Do("wait 0.3");
		Assert.Contains("Up   [Keyboard_Black_E]", Play.Screen());
		Assert.Contains("Dash Right   [Keyboard_Black_W]", Play.Screen());
		Play.Do("press Escape", "wait 0.5");
		Assert.Contains("Controls (green)", Play.Screen());

		Play.Restart();
		OpenOptions();
		Choose(3);
		Assert.Contains("Up   [Keyboard_Black_E]", Play.Screen());
		// D then Space on the first control restores the defaults, swapping Up and Dash Right
		// back.
		Play.Do("press D", "wait 0.3", "press Space", "wait 0.3");
		Assert.Contains("Up   [Keyboard_Black_W]", Play.Screen());
		Assert.Contains("Dash Right   [Keyboard_Black_E]", Play.Screen());
	}

	[Fact]
	public void TheCreditsPlayAndTheOptionsComeBack()
	{
		Play.Boot();
		OpenOptions();
		// Two presses of W from Back wrap to Delete Save Data and then Credits; the screen is
		// blank while they play.
		Play.Do("press W", "wait 0.3", "press W", "wait 0.3", "press Space", "wait 0.2");
		Assert.Equal(string.Empty, Play.Screen());
		Play.Do("wait 0.5");
		Assert.Contains("Credits (green)", Play.Screen());
	}

	[Fact]
	public void DeletingTheSaveAsksFirstAndLocksEarnedHeroesAgain()
	{
		Play.Boot("Unlocked_PLAYER_Gilgamesh", 1);
		OpenOptions();
		Choose(5);
		Assert.Contains("Decline (green)   Confirm", Play.Screen());
		// Space opens the prompt with Decline chosen, Space declines, and Escape leaves, so the
		// hero stays unlocked.
		Play.Do("press Space", "wait 0.5", "press Space", "wait 0.5", "press Escape", "wait 0.5");
		Assert.DoesNotContain("Confirm", Play.Screen());
		Assert.True(PersistentManager.GetGilgameshUnlocked());

		Play.Do("press Space", "wait 0.5", "press D", "wait 0.3");
		Assert.Contains("Decline   Confirm (green)", Play.Screen());
		Play.Do("press Space", "wait 0.5");
		Assert.False(PersistentManager.GetGilgameshUnlocked());

		// Back at hero selection, two presses of D reach the hero the delete has locked again.
		Play.Do("press Escape", "wait 3", "press Space", "wait 3", "press D", "wait 0.3", "press D", "wait 0.3");
		Assert.StartsWith("LOCKED", Play.Screen());
	}

	[Fact]
	public void TheLeaderboardsShowEachBoardTenRowsAPage()
	{
		Play.Boot();
		string me = Steam.UserName;
		try
		{
			for (int i = 1; i <= 12; ++i)
			{
				// Each score is posted under a name Hero01 to Hero12 with a value of 1000 - i, so
				// Hero12 posts the lowest, 988, which shows as 16:28.
				Steam.UserName = "Hero" + i.ToString("00");
				Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeNormal, 1000 - i);
				Play.Do("wait 0.05");
			}
			Leaderboards.UpdateLeaderboard(LeaderboardType.LEADERBOARD_FastestTimeBaby, 4000);
			Play.Do("wait 0.05");
		}
		finally
		{
			// The real user name is put back even if posting throws.
			Steam.UserName = me;
		}

		Play.Do("press W", "wait 0.3", "press Space", "wait 2.5");
		string screen = Play.Screen();
		Assert.Contains("Fastest Win", screen);
		Assert.Contains("Normal Mode", screen);
		Assert.Contains("1/2", screen);
		// Lowest times rank first, ten to a page: Hero03's 997 is tenth, shown as 16:37, and
		// Hero01's 999 is twelfth on page 2.
		Assert.Contains("1   Hero12   16:28", screen);
		Assert.Contains("10   Hero03   16:37", screen);
		Play.Do("press D", "wait 0.3");
		Assert.Contains("2/2", Play.Screen());
		Assert.Contains("12   Hero01   16:39", Play.Screen());
		Assert.DoesNotContain("Hero03", Play.Screen());

		Play.Do("press E", "wait 0.3");
		Assert.Contains("Rage Mode", Play.Screen());
		Assert.Contains("No Entries", Play.Screen());
		Play.Do("press E", "wait 0.3");
		// 4000 seconds shows as 1:06:40, hours being added once the time passes an hour; this
		// board's last poster was Hero12.
		Assert.Contains("1   Hero12   1:06:40", Play.Screen());

		Play.Do("press Escape", "wait 3");
		Assert.Contains("START GAME (green)", Play.Screen());
	}
}
