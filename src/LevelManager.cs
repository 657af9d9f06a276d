using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds and tears down a level: its season, its grid of rooms joined by exits, and the room the
/// players are in. Each room is built from its prefab when the players walk in.
/// </summary>
public class LevelManager
{
	public delegate void ModuleChangedEvent();

	public enum LevelType
	{
		LEVEL_Spring,
		LEVEL_Summer,
		LEVEL_Fall,
		LEVEL_Winter,
		LEVEL_Astral,
	}

	/// <summary>
	/// Rooms reached other than through an exit: Return is the room a bonus room was entered from.
	/// </summary>
	public enum SpecialRooms
	{
		SPECIALROOM_Return,
	}

	/// <summary>
	/// Levels are laid out on a grid this many rooms wide and high, as the map draws them.
	/// </summary>
	public readonly int LEVEL_WIDTH = 6;
	public readonly int LEVEL_HEIGHT = 6;

	/// <summary>
	/// Rooms in a level, the start and the exit room among them.
	/// </summary>
	private const int ROOMS_PER_LEVEL = 8;

	/// <summary>
	/// Two seasons' worth of levels come before the astral one.
	/// </summary>
	private const int LEVELS_PER_SEASON = 2;

	private const string ROOM_PREFAB = "Modules/Room";
	private const string EXIT_ROOM_PREFAB = "Modules/Exit";
	private const string TUTORIAL_PREFAB = "Modules/Tutorial";
	private const string SHOP_PREFAB = "Modules/Shop";
	private const string ALTAR_PREFAB = "Altars/ResurrectionAltar";
	/// <summary>
	/// The Master Alchemist's lab, the exit room of the level before the winter.
	/// </summary>
	private const string ALCHEMIST_PREFAB = "Modules/AlchemistRoom";
	/// <summary>
	/// The hero met as a boss, in the exit room of the first winter level.
	/// </summary>
	private const string PLAYER_BOSS_PREFAB = "Modules/PlayerBossRoom";
	/// <summary>
	/// The astral god, in the exit room of the astral level.
	/// </summary>
	private const string FINAL_BOSS_PREFAB = "Modules/FinalBossRoom";
	/// <summary>
	/// The fight rooms, one of a kind for each level, and the other event rooms, one of them too.
	/// </summary>
	private static readonly string[] FIGHT_ROOM_PREFABS = { "Modules/FightRoom", "Modules/FightRoomWorms", "Modules/FightRoomFlies", "Modules/FightRoomZealots" };
	private static readonly string[] EVENT_ROOM_PREFABS = { "Modules/AgniRoom", "Modules/BalorRoom", "Modules/TrialHermes", "Modules/TrialLoki", "Modules/TrialSkadi", "Modules/TrialZephyrus" };
	/// <summary>
	/// What the shop's wares cost in influence: a scroll, a stat boost, a heart more, a breath.
	/// </summary>
	private const int SCROLL_PRICE = 30;
	private const int STAT_BOOST_PRICE = 20;
	private const int HEART_PRICE = 15;
	private const int BREATH_PRICE = 25;

	private const float SEASON_MESSAGE_DELAY = 1.5f;

	public event ModuleChangedEvent ModuleChanged;

	private GameManager m_gameManager;
	private LevelType m_levelTheme;
	private Module m_currentModule;
	private Module m_returnModule;
	private Module[,] m_modules;
	private int m_level;

	public LevelManager(GameManager a_gameManager)
	{
		m_gameManager = a_gameManager;
	}

	/// <summary>
	/// Builds level a_level: its season, then its rooms grown out from the start room, each one
	/// joined by an exit to a room already placed, the farthest being the exit room. The players
	/// start in the first room, and a_onLoaded is called.
	/// </summary>
	public void Initialize(int a_level, Action a_onLoaded)
	{
		m_level = a_level;
		m_levelTheme = a_level > LEVELS_PER_SEASON * (int)LevelType.LEVEL_Astral ? LevelType.LEVEL_Astral : (LevelType)((a_level - 1) / LEVELS_PER_SEASON);
		CreateGrid();

		Module start = m_modules[UnityEngine.Random.Range(0, LEVEL_WIDTH), UnityEngine.Random.Range(0, LEVEL_HEIGHT)];
		start.IsOnMap = true;
		List<Module> rooms = new List<Module>();
		rooms.Add(start);
		while (rooms.Count < ROOMS_PER_LEVEL)
		{
			Module from = rooms[UnityEngine.Random.Range(0, rooms.Count)];
			Direction direction = (Direction)UnityEngine.Random.Range((int)Direction.DIRECTION_Left, (int)Direction.DIRECTION_Back + 1);
			Module to = GetNeighbour(from, direction);
			if (to != null && !to.IsOnMap)
			{
				to.IsOnMap = true;
				from.SetExit(direction, true);
				to.SetExit(Opposite(direction), true);
				rooms.Add(to);
			}
		}

		foreach (Module room in rooms)
		{
			room.Prefab = Resources.Load(ROOM_PREFAB) as GameObject;
		}
		Module exitRoom = Farthest(start);
		exitRoom.IsExitRoom = true;
		exitRoom.Prefab = Resources.Load(EXIT_ROOM_PREFAB) as GameObject;
		// The level before the winter, the first winter level and the astral one end with a boss.
		string boss = a_level == LEVELS_PER_SEASON * (int)LevelType.LEVEL_Winter ? ALCHEMIST_PREFAB :
			a_level == LEVELS_PER_SEASON * (int)LevelType.LEVEL_Winter + 1 ? PLAYER_BOSS_PREFAB :
			m_levelTheme == LevelType.LEVEL_Astral ? FINAL_BOSS_PREFAB : null;
		if (boss != null)
		{
			exitRoom.Prefab = Resources.Load(boss) as GameObject;
			exitRoom.IsBossRoom = true;
		}
		// One room between the start and the exit room is a fight room.
		Module fightRoom = exitRoom;
		while (fightRoom == exitRoom)
		{
			fightRoom = rooms[UnityEngine.Random.Range(1, rooms.Count)];
		}
		fightRoom.Prefab = Resources.Load(FIGHT_ROOM_PREFABS[UnityEngine.Random.Range(0, FIGHT_ROOM_PREFABS.Length)]) as GameObject;
		fightRoom.IsEventRoom = true;
		// Another room is the shop.
		Module shop = exitRoom;
		while (shop == exitRoom || shop == fightRoom || shop == start)
		{
			shop = rooms[UnityEngine.Random.Range(1, rooms.Count)];
		}
		shop.Prefab = Resources.Load(SHOP_PREFAB) as GameObject;
		shop.IsShopRoomEntrance = true;

		// Another is one of the other event rooms.
		Module eventRoom = exitRoom;
		while (eventRoom == exitRoom || eventRoom == fightRoom || eventRoom == start || eventRoom == shop)
		{
			eventRoom = rooms[UnityEngine.Random.Range(1, rooms.Count)];
		}
		eventRoom.Prefab = Resources.Load(EVENT_ROOM_PREFABS[UnityEngine.Random.Range(0, EVENT_ROOM_PREFABS.Length)]) as GameObject;
		eventRoom.IsEventRoom = true;

		// A treasure room behind a locked door, off a room other than the exit room.
		int turn = UnityEngine.Random.Range(0, 4);
		Module treasure = null;
		foreach (Module room in rooms)
		{
			for (int i = 0; i < 4 && room != exitRoom && treasure == null; ++i)
			{
				Direction side = Direction.DIRECTION_Left + (i + turn) % 4;
				Module free = GetNeighbour(room, side);
				if (free != null && !free.IsOnMap)
				{
					treasure = free;
					treasure.IsOnMap = true;
					room.SetExit(side, true);
					treasure.SetExit(Opposite(side), true);
					treasure.Prefab = Resources.Load(ROOM_PREFAB) as GameObject;
					treasure.IsTreasureRoom = true;
					treasure.IsLocked = true;
				}
			}
		}

		EnterModule(start, Direction.DIRECTION_None);
		// A hero who falls can be brought back at the start room's altar.
		GameObject altar = UnityEngine.Object.Instantiate(Resources.Load(ALTAR_PREFAB), start.GetSpawnPosition(Direction.DIRECTION_None) + Vector3.left * 4.0f, Quaternion.identity) as GameObject;
		start.UpdatePersistentObjectList(altar, true);
		m_gameManager.State = GameManager.GameState.STATE_Active;
		a_onLoaded();
	}

	/// <summary>
	/// The tutorial is one room of its own, in spring.
	/// </summary>
	public void TutorialInitialize()
	{
		EnterOneRoom(0, TUTORIAL_PREFAB);
	}

	/// <summary>
	/// The battle room is one room, in play at once.
	/// </summary>
	public void BattleRoomInitialize()
	{
		// Entering counts in the run's stats, which the battle room's panel sets up only as it starts.
		GameStats.InitializeStats(1);
		EnterOneRoom(1, ROOM_PREFAB);
		m_gameManager.State = GameManager.GameState.STATE_Active;
	}

	/// <summary>
	/// Level a_level is one room of its own, built from a_prefab, in spring.
	/// </summary>
	private void EnterOneRoom(int a_level, string a_prefab)
	{
		m_level = a_level;
		m_levelTheme = LevelType.LEVEL_Spring;
		CreateGrid();
		m_modules[0, 0].IsOnMap = true;
		m_modules[0, 0].Prefab = Resources.Load(a_prefab) as GameObject;
		EnterModule(m_modules[0, 0], Direction.DIRECTION_None);
	}

	/// <summary>
	/// The season's opening, run as a coroutine once the level is built: it names the season.
	/// </summary>
	public IEnumerator SeasonalIntro()
	{
		yield return new WaitForSeconds(SEASON_MESSAGE_DELAY);
		m_gameManager.GUI.SendMessageText(GetSeasonName() + " " + m_level, true);
	}

	/// <summary>
	/// Takes the players through the current room's exit on side a_direction into the room there,
	/// which fills with enemies the first time.
	/// </summary>
	public void ChangeModule(Direction a_direction)
	{
		Module next = GetNeighbour(m_currentModule, a_direction);
		if (next.IsLocked && !Unlock(next))
		{
			m_gameManager.GUI.SendMessageText(Localize.String("Locked. A key opens it."), true);
			// The heroes stay in the room, back by the exit they walked into.
			PlacePlayers(m_currentModule, a_direction);
			return;
		}
		bool firstVisit = !next.PreviouslyVisitedRoom;
		EnterModule(next, Opposite(a_direction));
		if (firstVisit)
		{
			next.SpawnEnemies(m_level);
			next.SpawnContainers();
			if (next.IsTreasureRoom)
			{
				LootManager.GetSpirit(next.GetSpawnPosition(Direction.DIRECTION_None), true, true);
				LootManager.GetAspect(new AspectOfFortuna(), next.GetSpawnPosition(Direction.DIRECTION_None) + Vector3.right * 4.0f, true, true);
			}
			if (next.IsShopRoomEntrance)
			{
				Vector3 wares = next.GetSpawnPosition(Direction.DIRECTION_None);
				LootManager.GetSpell(wares + Vector3.right * 4.0f, true, true).m_price = SCROLL_PRICE;
				LootManager.GetStatBoost(wares + Vector3.right * 8.0f, true, true).m_price = STAT_BOOST_PRICE;
				LootManager.GetMaxHealthUpHeart(wares + Vector3.right * 12.0f, true, true).m_price = HEART_PRICE;
				LootManager.GetBreath(wares + Vector3.right * 16.0f, true, true).m_price = BREATH_PRICE;
			}
		}
	}

	/// <summary>
	/// Takes the players into a_room, a room off the map at the current room's place, from which
	/// they come back through ChangeModuleToSpecialRoom.
	/// </summary>
	public void ChangeModuleToBonusRoom(Module a_room)
	{
		m_returnModule = m_currentModule;
		EnterModule(a_room, Direction.DIRECTION_None);
	}

	/// <summary>
	/// Takes the players into the special room a_room (Return: the room they left for a bonus
	/// room), standing by its side a_from.
	/// </summary>
	public void ChangeModuleToSpecialRoom(SpecialRooms a_room, Direction a_from)
	{
		EnterModule(m_returnModule, a_from);
	}

	/// <summary>
	/// A key opens a_room, and is spent unless a hero's attachment makes keys endless; the heroes'
	/// attachments hear of it. False when the heroes have no key.
	/// </summary>
	private bool Unlock(Module a_room)
	{
		bool endless = false;
		foreach (GameObject player in m_gameManager.ActivePlayers)
		{
			endless |= player != null && player.GetComponent<Player>().AttachmentsTotal(attachment => attachment.InfiniteKeys() ? 1.0f : 0.0f) > 0.0f;
		}
		if (!endless && Player.CurrentKeys <= 0)
		{
			return false;
		}
		if (!endless)
		{
			Player.CurrentKeys--;
		}
		a_room.IsLocked = false;
		foreach (GameObject player in m_gameManager.ActivePlayers)
		{
			if (player != null)
			{
				foreach (WeaponAttachment attachment in player.GetComponent<Player>().Attachments())
				{
					attachment.OnUnlock(player.GetComponent<Player>());
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Moves the players into a_module: they wait in the room transition while the room they
	/// leave is taken down and the new one built, then stand by its exit on side a_from.
	/// </summary>
	private void EnterModule(Module a_module, Direction a_from)
	{
		GameObject[] players = m_gameManager.ActivePlayers ?? new GameObject[0];
		foreach (GameObject player in players)
		{
			if (player != null)
			{
				player.GetComponent<Player>().StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_RoomTransition);
			}
		}
		if (m_currentModule != null)
		{
			m_currentModule.Leave();
		}
		m_currentModule = a_module;
		a_module.Enter();

		PlacePlayers(a_module, a_from);
		if (Camera.main != null && Camera.main.GetComponent<CameraFollow>() != null)
		{
			Camera.main.GetComponent<CameraFollow>().FindRoomEdges();
		}
		if (ModuleChanged != null)
		{
			ModuleChanged();
		}
	}

	/// <summary>
	/// The heroes stand still by a_module's exit on side a_from, side by side.
	/// </summary>
	private void PlacePlayers(Module a_module, Direction a_from)
	{
		GameObject[] players = m_gameManager.ActivePlayers ?? new GameObject[0];
		Vector3 spawn = a_module.GetSpawnPosition(a_from);
		for (int i = 0; i < players.Length; ++i)
		{
			if (players[i] != null)
			{
				players[i].transform.position = spawn + Vector3.right * i;
				players[i].GetComponent<Movement>().MoveDirection = Vector3.zero;
				players[i].GetComponent<Player>().StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
			}
		}
	}

	private void CreateGrid()
	{
		m_modules = new Module[LEVEL_WIDTH, LEVEL_HEIGHT];
		for (int x = 0; x < LEVEL_WIDTH; ++x)
		{
			for (int z = 0; z < LEVEL_HEIGHT; ++z)
			{
				m_modules[x, z] = new Module(this);
				m_modules[x, z].X = x;
				m_modules[x, z].Z = z;
				m_modules[x, z].Theme = m_levelTheme;
				m_modules[x, z].Seed = UnityEngine.Random.Range(0, int.MaxValue);
			}
		}
	}

	/// <summary>
	/// The room a_from's exit on side a_direction would lead into; null off the grid. Forward is
	/// up the map.
	/// </summary>
	public Module GetNeighbour(Module a_from, Direction a_direction)
	{
		int x = a_from.X + (a_direction == Direction.DIRECTION_Right ? 1 : a_direction == Direction.DIRECTION_Left ? -1 : 0);
		int z = a_from.Z + (a_direction == Direction.DIRECTION_Forward ? 1 : a_direction == Direction.DIRECTION_Back ? -1 : 0);
		if (a_direction == Direction.DIRECTION_None || x < 0 || z < 0 || x >= LEVEL_WIDTH || z >= LEVEL_HEIGHT)
		{
			return null;
		}
		return m_modules[x, z];
	}

	/// <summary>
	/// The room the most exits away from a_start.
	/// </summary>
	private Module Farthest(Module a_start)
	{
		List<Module> reached = new List<Module>();
		reached.Add(a_start);
		for (int i = 0; i < reached.Count; ++i)
		{
			for (Direction direction = Direction.DIRECTION_Left; direction <= Direction.DIRECTION_Back; ++direction)
			{
				Module next = GetNeighbour(reached[i], direction);
				if (reached[i].HasExit(direction) && !reached.Contains(next))
				{
					reached.Add(next);
				}
			}
		}
		return reached[reached.Count - 1];
	}

	public static Direction Opposite(Direction a_direction)
	{
		switch (a_direction)
		{
			case Direction.DIRECTION_Left:
				return Direction.DIRECTION_Right;
			case Direction.DIRECTION_Right:
				return Direction.DIRECTION_Left;
			case Direction.DIRECTION_Forward:
				return Direction.DIRECTION_Back;
			case Direction.DIRECTION_Back:
				return Direction.DIRECTION_Forward;
			default:
				return Direction.DIRECTION_None;
		}
	}

	/// <summary>
	/// The season's name, as the map and the game over screen show it.
	/// </summary>
	public string GetSeasonName()
	{
		switch (m_levelTheme)
		{
			case LevelType.LEVEL_Spring:
				return Localize.String("Spring");
			case LevelType.LEVEL_Summer:
				return Localize.String("Summer");
			case LevelType.LEVEL_Fall:
				return Localize.String("Fall");
			case LevelType.LEVEL_Winter:
				return Localize.String("Winter");
			default:
				return Localize.String("Astral");
		}
	}

	/// <summary>
	/// Forgets the level: the room the players are in is taken down and no room is current.
	/// </summary>
	public void Shutdown()
	{
		if (m_currentModule != null)
		{
			m_currentModule.Leave();
		}
		m_currentModule = null;
	}

	public LevelType LevelTheme
	{
		get
		{
			return m_levelTheme;
		}
		set
		{
			m_levelTheme = value;
		}
	}

	public Module CurrentModule
	{
		get
		{
			return m_currentModule;
		}
	}

	public Module[,] Modules
	{
		get
		{
			return m_modules;
		}
	}
}
