/*
 * Checks level layout, moving between rooms, pausing, the map, controller loss and movement
 * basics, and supplies the walking helpers that ItemTests and the boss tests share. PathTo
 * searches the room graph breadth-first for the sides to leave by; Walk then steers the hero out
 * of each room by keyboard, clearing the room first; Run steps over any Agni altar in the way.
 * WalkToFightRoom and FinishLevel chain these, so the helpers assume the current room is the
 * search's start and that clearing a room opens its exits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RunTests
{
	static void Do(params string[] a_commands)
	{
		Play.Do(a_commands);
	}

	static GameManager StartRun()
	{
		return Play.StartRun();
	}

	static Transform Hero(GameManager a_gameManager)
	{
		return a_gameManager.ActivePlayers[0].transform;
	}

	/// <summary>
	/// Walks the hero out of the current room by the exit on side a_side, as a player would:
	/// running left or right, climbing the platforms under the ceiling's hole, or dropping through
	/// the floor's one-way piece; it stops once the room has changed or a_done holds, or gives up.
	/// </summary>
	internal static void Walk(GameManager a_gameManager, Direction a_side, Func<bool> a_done = null)
	{
		Module from = a_gameManager.Level.CurrentModule;
		// Clearing first matters because exits stay shut while enemies remain, as the shut-exit
		// test shows.
		Play.ClearRoom(a_gameManager);
		if (a_side == Direction.DIRECTION_Forward || a_side == Direction.DIRECTION_Back)
		{
			// Up and down exits sit near the room's middle, so the hero is first run to within 1.5
			// of x = 0, taking at most 100 short steps.
			for (int i = 0; i < 100 && Math.Abs(Hero(a_gameManager).position.x) > 1.5f; i++)
			{
				Run(a_gameManager, Hero(a_gameManager).position.x < 0 ? "D" : "A", "0.05");
			}
		}
		// At most 60 tries; the loop ends once the room changes, once a_done holds, or when the
		// tries run out, with no error raised.
		for (int i = 0; i < 60 && a_gameManager.Level.CurrentModule == from && (a_done == null || !a_done()); i++)
		{
			switch (a_side)
			{
				case Direction.DIRECTION_Left:
					Run(a_gameManager, "A", "0.1");
					break;
				case Direction.DIRECTION_Right:
					Run(a_gameManager, "D", "0.1");
					break;
				case Direction.DIRECTION_Back:
					// Down and jump drops through the one-way floor, but only while the hero can
					// jump, which means he has landed.
					Do(a_gameManager.ActivePlayers[0].GetComponent<Movement>().CanJump ? "press S Space" : "wait 0.1");
					break;
				default:
					// Any other side is treated as up: a held jump climbs toward the ceiling's
					// hole.
					Do("hold Space 0.25", "wait 0.4");
					break;
			}
		}
	}

	/// <summary>
	/// Runs with a_key held for a_seconds; Agni's altar throws back whoever runs into it, so with
	/// it just ahead the hero jumps over it, as a player does.
	/// </summary>
	static void Run(GameManager a_gameManager, string a_key, string a_seconds)
	{
		float ahead = 0f;
		// The last altar found wins, and its distance is flipped for leftward runs, so a positive
		// value means ahead of the hero.
		foreach (UnityEngine.Object altar in UnityEngine.Object.FindObjectsOfType(typeof(AgniAltar)))
		{
			ahead = (((AgniAltar)altar).transform.position.x - Hero(a_gameManager).position.x) * (a_key == "A" ? -1f : 1f);
		}
		// With an altar 0 to 4.5 ahead, the hero jumps while running instead of running into it.
		Do(ahead > 0f && ahead < 4.5f ? new[] { "down " + a_key, "hold Space 0.3", "wait 0.5", "up " + a_key } : new[] { "hold " + a_key + " " + a_seconds });
	}

	/// <summary>
	/// Walks into the level's fight room, clearing the rooms on the way.
	/// </summary>
	internal static Module WalkToFightRoom(GameManager a_gameManager)
	{
		Module fightRoom = null;
		foreach (Module room in a_gameManager.Level.Modules)
		{
			// Takes the last room whose prefab name begins with FightRoom, skipping rooms with no
			// prefab.
			fightRoom = room.Prefab != null && room.Prefab.name.StartsWith("FightRoom") ? room : fightRoom;
		}
		foreach (Direction side in PathTo(a_gameManager.Level, fightRoom))
		{
			Walk(a_gameManager, side);
		}
		return fightRoom;
	}

	/// <summary>
	/// The sides to walk out of, room by room, from the current room to a_goal, around the event
	/// rooms and locked rooms on the way where there is a way around.
	/// </summary>
	internal static List<Direction> PathTo(LevelManager a_level, Module a_goal)
	{
		// First searches around event and locked rooms; only if the goal cannot be reached that
		// way does it allow going through them.
		return PathTo(a_level, a_goal, true) ?? PathTo(a_level, a_goal, false);
	}

	static List<Direction> PathTo(LevelManager a_level, Module a_goal, bool a_around)
	{
		Dictionary<Module, List<Direction>> paths = new Dictionary<Module, List<Direction>>();
		Queue<Module> open = new Queue<Module>();
		// The start's path is empty, and each neighbour's path is its parent's path plus the side
		// taken, so the first path found to any room is a shortest one.
		paths[a_level.CurrentModule] = new List<Direction>();
		open.Enqueue(a_level.CurrentModule);
		while (open.Count > 0)
		{
			Module room = open.Dequeue();
			for (Direction side = Direction.DIRECTION_Left; side <= Direction.DIRECTION_Back; ++side)
			{
				Module next = a_level.GetNeighbour(room, side);
				// The goal itself is always allowed even when locked or an event room, and rooms
				// already reached are skipped, which stops cycles.
				if (room.HasExit(side) && !paths.ContainsKey(next) && (!a_around || next == a_goal || !(next.IsEventRoom || next.IsLocked)))
				{
					paths[next] = new List<Direction>(paths[room]);
					paths[next].Add(side);
					open.Enqueue(next);
				}
			}
		}
		// Null means the goal cannot be reached, which PathTo's two-pass call relies on.
		return paths.ContainsKey(a_goal) ? paths[a_goal] : null;
	}

	static Module ExitRoom(LevelManager a_level)
	{
		foreach (Module room in a_level.Modules)
		{
			if (room.IsExitRoom)
			{
				return room;
			}
		}
		return null;
	}

	/// <summary>
	/// Walks to the exit room and into the way on, then waits for the next scene.
	/// </summary>
	static void FinishLevel(GameManager a_gameManager)
	{
		BossTests.WalkIntoExitRoom(a_gameManager);
		Play.ClearRoom(a_gameManager);
		Player hero = a_gameManager.ActivePlayers[0].GetComponent<Player>();
		// Walks toward x = 12, the way on, until the hero enters the room-transition state, at
		// most 100 steps; the 12 s wait covers loading the next level.
		for (int i = 0; i < 100 && hero.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_RoomTransition; i++)
		{
			Do(Hero(a_gameManager).position.x < 12f ? "hold D 0.1" : "hold A 0.1");
		}
		Do("wait 12");
	}

	[Fact]
	public void ARunStartsInALevelOfRoomsJoinedByExitsWithOneExitRoom()
	{
		GameManager gameManager = StartRun();
		LevelManager level = gameManager.Level;
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.Equal(1, gameManager.LevelNum);
		int rooms = 0;
		int exitRooms = 0;
		foreach (Module room in level.Modules)
		{
			rooms += room.IsOnMap ? 1 : 0;
			exitRooms += room.IsExitRoom ? 1 : 0;
			for (Direction side = Direction.DIRECTION_Left; side <= Direction.DIRECTION_Back; ++side)
			{
				Module next = level.GetNeighbour(room, side);
				// Exits must match on both sides: a room has an exit on a side exactly when the
				// neighbour there exists and has the opposite exit.
				Assert.Equal(room.HasExit(side), next != null && next.HasExit(LevelManager.Opposite(side)));
			}
			// Every room on the map must be reachable from the start.
			Assert.True(!room.IsOnMap || PathTo(level, room) != null);
		}
		// Eight rooms, and the locked treasure room off one of them.
		Assert.Equal(9, rooms);
		Assert.Equal(1, exitRooms);
		Assert.Equal(GameManager.GameState.STATE_Active, gameManager.State);
		Assert.Equal(-10f, Hero(gameManager).position.x);
		// The camera must follow the hero's start at -10, to one decimal.
		Assert.Equal(-10f, Camera.main.transform.position.x, 1);
		string screen = Play.Screen();
		Assert.Contains("P1 Memnon", screen);
		Assert.Contains("Health 6/6", screen);
		Assert.Contains("Spring 1", screen);
	}

	[Fact]
	public void WalkingThroughAnOpenExitEntersTheRoomBeyond()
	{
		GameManager gameManager = StartRun();
		Module start = gameManager.Level.CurrentModule;
		int changes = 0;
		gameManager.Level.ModuleChanged += () => changes++;
		Direction side = Direction.DIRECTION_Left;
		// Picks the first side with an exit whose neighbour is unlocked, so the walk can succeed.
		while (!start.HasExit(side) || gameManager.Level.GetNeighbour(start, side).IsLocked)
		{
			side++;
		}
		Walk(gameManager, side);

		Assert.Equal(gameManager.Level.GetNeighbour(start, side), gameManager.Level.CurrentModule);
		Assert.Equal(1, changes);
		Assert.Equal("2", GameStats.GetRoomsVisited());
		Do("wait 1");
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Idle, gameManager.ActivePlayers[0].GetComponent<Player>().StateMachine.CurrentState);
		Assert.True(start.PreviouslyVisitedRoom);
		Assert.Contains("open: ", Scenes.Look()[0]);
	}

	[Fact]
	public void AnExitStaysShutWhileTheRoomIsLockedOrHoldsEnemies()
	{
		GameManager gameManager = StartRun();
		Module start = gameManager.Level.CurrentModule;
		Direction side = Direction.DIRECTION_Left;
		while (!start.HasExit(side) || gameManager.Level.GetNeighbour(start, side).IsLocked)
		{
			side++;
		}
		start.ForceLock = true;
		Walk(gameManager, side);
		Assert.Equal(start, gameManager.Level.CurrentModule);
		// The camera keeps its view inside the room's edges, 21 either side of the middle.
		Assert.True(Math.Abs(Camera.main.transform.position.x) <= 21f - Camera.main.orthographicSize * Screen.width / Screen.height + 0.01f);
		Assert.Contains("open: none; shut: ", Scenes.Look()[0]);

		start.ForceLock = false;
		GameObject enemy = new GameObject("Enemy");
		// One registered enemy holds the exits shut; destroying it lets the same walk go through.
		start.UpdateCurrentEnemyRoomCount(enemy);
		Walk(gameManager, side);
		Assert.Equal(start, gameManager.Level.CurrentModule);

		UnityEngine.Object.Destroy(enemy);
		Walk(gameManager, side);
		Assert.Equal(gameManager.Level.GetNeighbour(start, side), gameManager.Level.CurrentModule);
	}

	[Fact]
	public void TheExitRoomLeadsToTheNextLevelAndLevelNinesToTheAstralGod()
	{
		GameManager gameManager = StartRun();
		Module exit = BossTests.WalkIntoExitRoom(gameManager);
		Play.ClearRoom(gameManager);
		// A hero standing in the way on while the room is held goes through once it opens.
		exit.ForceLock = true;
		// The hero is set at x = 12, the way on, while the room is held shut; he must still be on
		// level 1 after a second.
		Hero(gameManager).position = new Vector3(12f, 1.1f, 0f);
		Do("wait 1");
		Assert.Equal(1, gameManager.LevelNum);
		exit.ForceLock = false;
		Do("wait 12");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.Equal(2, gameManager.LevelNum);
		// Integer division by 36 gives 1 for anything from 36 to 71 modules.
		Assert.Equal(1, gameManager.Level.Modules.Length / 36);

		// Starting level 9 makes the next level reached the ninth, which must be Astral with the
		// final boss room as its exit.
		Config.s_startingLevel = 9;
		FinishLevel(gameManager);
		Assert.Equal(9, gameManager.LevelNum);
		Assert.Equal(LevelManager.LevelType.LEVEL_Astral, gameManager.Level.LevelTheme);
		Assert.True(Play.Achieved("ACH_WINTER"));
		Assert.Equal("FinalBossRoom", ExitRoom(gameManager.Level).Prefab.name);
		Assert.True(ExitRoom(gameManager.Level).IsBossRoom);
	}

	[Fact]
	public void PauseStopsTheGameAndQuitsToTheTitle()
	{
		GameManager gameManager = StartRun();
		float x = Hero(gameManager).position.x;
		Do("press Escape", "wait 0.3");
		Assert.Contains("Paused\nInfluence 0   Keys 0   Level 1\n[MinimapPlayer]\nResume (green)\nDiscoveries\nSettings\nControls\nQuit To Title", Play.Screen());
		Assert.Equal(0f, Time.timeScale);
		Do("hold D 0.5");
		// With time scale 0 the held D must not move the hero at all.
		Assert.Equal(x, Hero(gameManager).position.x);

		// Settings opened from the pause menu go back to it.
		Do("press S", "wait 0.3", "press S", "wait 0.3", "press Space", "wait 0.3");
		// Compares the text from the first Settings onward, so the check works whatever lines come
		// before it.
		Assert.StartsWith("Settings", Play.Screen().Substring(Play.Screen().IndexOf("Settings")));
		Do("press Escape", "wait 0.3");
		Assert.Contains("Settings (green)", Play.Screen());

		// Three presses of W from Settings wrap through Discoveries and Resume to Quit To Title.
		Do("press W", "wait 0.3", "press W", "wait 0.3", "press W", "wait 0.3");
		Assert.Contains("Quit To Title (green)", Play.Screen());
		Do("press Space", "wait 4");
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheMapShowsTheVisitedAndAdjacentRoomsAndATapTogglesTheMinimap()
	{
		GameManager gameManager = StartRun();
		// A held Tab that is let go does not leave the map up; only holding the key down with
		// SetKey keeps it shown.
		Do("hold Tab 0.5");
		Assert.DoesNotContain("Map", Play.Screen());
		Engine.SetKey(KeyCode.Tab, true);
		Do("wait 0.5");
		string map = Play.Screen();
		Assert.Contains("Map (black)", map);
		Assert.Contains("Spring (black)", map);
		Assert.Contains("[PlayerIcon]", map);
		Assert.Contains("[AdjacentRoomTexture]", map);
		// The legend's visited room; the only visited room is the current one.
		Assert.Equal(2, map.Split("[RoomTexture]").Length);
		Assert.Contains("Current Room", map);
		Engine.SetKey(KeyCode.Tab, false);
		Do("wait 0.1");
		Assert.DoesNotContain("Map", Play.Screen());

		Module start = gameManager.Level.CurrentModule;
		Direction side = Direction.DIRECTION_Left;
		while (!start.HasExit(side) || gameManager.Level.GetNeighbour(start, side).IsLocked)
		{
			side++;
		}
		Walk(gameManager, side);
		Engine.SetKey(KeyCode.Tab, true);
		Do("wait 0.5");
		Assert.Equal(3, Play.Screen().Split("[RoomTexture]").Length);
		Engine.SetKey(KeyCode.Tab, false);
		Do("wait 0.1");

		Assert.Equal(MinimapManager.MinimapState.STATE_RoomMap, SettingsManager.MinimapState);
		// A tap of Tab, unlike holding it, switches the minimap from the room map to the level
		// map.
		Do("press Tab");
		Assert.Equal(MinimapManager.MinimapState.STATE_LevelMap, SettingsManager.MinimapState);
		Assert.Contains("[MinimapRoom]", Play.Screen());
	}

	[Fact]
	public void APadLostInALevelStopsTheGameUntilItIsBack()
	{
		GameManager gameManager = Play.Boot();
		Engine.SetJoystickNames("Pad");
		// The pad presses pass through the title into a run, so the hero's controller becomes the
		// first joystick.
		Do("pad1 16", "wait 3", "pad1 16", "wait 0.5", "pad1 16", "wait 8");
		Assert.Equal(InputType.INPUT_JoystickOne, gameManager.ActivePlayers[0].GetComponent<Player>().ControllerType);

		// No joystick names means the pad is gone: the game stops at time scale 0 until a pad
		// comes back.
		Engine.SetJoystickNames();
		Do("wait 0.5");
		Assert.Contains("Controller Disconnected", Play.Screen());
		Assert.Equal(0f, Time.timeScale);
		Engine.SetJoystickNames("Pad");
		Do("wait 0.5");
		Assert.DoesNotContain("Controller Disconnected", Play.Screen());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheTutorialBuildsItsRoomWhereTheHeroMovesAndQuitsToTheTitle()
	{
		GameManager gameManager = Play.Boot();
		Do("press S", "wait 0.3", "press Space", "wait 6");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.Equal("Tutorial", gameManager.Level.CurrentModule.Prefab.name);
		float x = Hero(gameManager).position.x;
		Do("hold D 0.5");
		Assert.True(Hero(gameManager).position.x > x + 4f);
		Do("press Escape", "wait 0.3", "press W", "wait 0.3", "press Space", "wait 4");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void JumpsAndDashesAreCountedUntilTheHeroLands()
	{
		GameManager gameManager = StartRun();
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		float ground = Hero(gameManager).position.y;
		Do("press Space");
		Assert.Equal(1, hero.CurrentJumpNum);
		Assert.True(Hero(gameManager).position.y > ground);
		// A jump press in mid-air does not add a second jump without the flight spirit.
		Do("wait 0.5", "press Space", "wait 0.1");
		Assert.Equal(1, hero.CurrentJumpNum);
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_AirIdle, hero.StateMachine.CurrentState);

		float x = Hero(gameManager).position.x;
		Do("press E", "wait 0.3");
		Assert.True(Hero(gameManager).position.x > x + 4f);
		x = Hero(gameManager).position.x;
		// The second dash in the air must not move the hero; the count resets on landing.
		Do("press E", "wait 0.3");
		Assert.Equal(x, Hero(gameManager).position.x, 1);
		Do("wait 1");
		Assert.Equal(0, hero.CurrentJumpNum);
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Idle, hero.StateMachine.CurrentState);
	}

	[Fact]
	public void OneWayPlatformsAreJumpedUpThroughAndDroppedThroughWithDownAndJump()
	{
		GameManager gameManager = StartRun();
		for (int i = 0; i < 100 && Math.Abs(Hero(gameManager).position.x) > 1.5f; i++)
		{
			Do("hold D 0.05");
		}
		// The held jump from the middle of the room lands the hero on a platform above height 3;
		// down and jump drops him more than 2 below it.
		Do("hold Space 0.25", "wait 1");
		float onPlatform = Hero(gameManager).position.y;
		Assert.True(onPlatform > 3f);
		Do("press S Space", "wait 1");
		Assert.True(Hero(gameManager).position.y < onPlatform - 2f);
	}

	[Fact]
	public void TheSeasonFollowsTheLevelTwoLevelsEachThenAstral()
	{
		GameManager gameManager = StartRun();
		string[] seasons = { "Spring", "Spring", "Summer", "Summer", "Fall", "Fall", "Winter", "Winter", "Astral" };
		for (int level = 1; level <= 9; ++level)
		{
			// Initialize is called for each level number in turn without moving the hero; seasons
			// last two levels each and the ninth is Astral.
			gameManager.Level.Initialize(level, () => { });
			Assert.Equal(seasons[level - 1], gameManager.Level.GetSeasonName());
		}
	}
}
