using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One room of a level, and the objects that stay in it when the players leave. Its objects come
/// from its prefab, built when the players enter and taken down when they leave.
/// </summary>
public class Module
{
	/// <summary>
	/// The enemies a room holds are worth this much, and this much more each level, for a room of
	/// medium size; spawners' enemies spend it.
	/// </summary>
	private const float ENEMY_POINTS = 8.0f;
	private const float ENEMY_POINTS_PER_LEVEL = 4.0f;

	private static readonly Direction[] EXIT_DIRECTIONS = { Direction.DIRECTION_Left, Direction.DIRECTION_Right, Direction.DIRECTION_Forward, Direction.DIRECTION_Back };

	private LevelManager m_levelManager;
	private List<GameObject> m_persistentObjects = new List<GameObject>();
	private List<GameObject> m_enemyList = new List<GameObject>();
	private int m_x;
	private int m_z;
	private int m_seed;
	private LevelManager.LevelType m_theme;
	private GameObject m_prefab;
	private GameObject m_instance;
	private object m_savedData;
	private bool[] m_exits = new bool[EXIT_DIRECTIONS.Length + 1];
	private bool m_isOnMap;
	private bool m_isExitRoom;
	private bool m_previouslyVisitedRoom;
	private bool m_forceLock;
	private bool m_isBossRoom;
	private bool m_isEventRoom;
	private bool m_isTreasureRoom;
	private bool m_isShopRoomEntrance;
	private bool m_isLocked;
	private GameObject m_bonusRoomExit;
	private bool m_hasEnemies;

	public Module(LevelManager a_levelManager)
	{
		m_levelManager = a_levelManager;
	}

	/// <summary>
	/// Builds the room from its prefab as the players enter: its exits open or walled, its event
	/// started with what it kept last time, and the objects left here put back.
	/// </summary>
	public void Enter()
	{
		m_instance = Object.Instantiate(m_prefab, Vector3.zero, Quaternion.identity) as GameObject;
		foreach (Direction direction in EXIT_DIRECTIONS)
		{
			Transform exit = m_instance.transform.FindChild("Exit" + Name(direction));
			exit.gameObject.SetActive(HasExit(direction));
			exit.GetComponent<ModuleExit>().m_door.SetActive(!HasExit(direction));
		}
		InitializeEventScripts();
		SetupPersistentObjects();
		if (!m_previouslyVisitedRoom)
		{
			GameStats.SetRoomsVisited();
		}
		m_previouslyVisitedRoom = true;
	}

	/// <summary>
	/// Starts the room's event with what it kept last time.
	/// </summary>
	public void InitializeEventScripts()
	{
		RoomEvent roomEvent = m_instance.GetComponentInChildren<RoomEvent>();
		if (roomEvent != null)
		{
			roomEvent.Initialize(this, m_previouslyVisitedRoom, m_savedData);
		}
	}

	/// <summary>
	/// Puts back the objects left in the room.
	/// </summary>
	public void SetupPersistentObjects()
	{
		foreach (GameObject persistent in m_persistentObjects)
		{
			persistent.SetActive(true);
		}
	}

	/// <summary>
	/// The room is dressed for the season a_theme.
	/// </summary>
	public void ApplyTheme(LevelManager.LevelType a_theme)
	{
		m_theme = a_theme;
	}

	/// <summary>
	/// The enemies the players must beat before they may leave are a_enemies.
	/// </summary>
	public void SetEnemyList(List<GameObject> a_enemies)
	{
		m_enemyList = a_enemies;
	}

	/// <summary>
	/// Takes the room down as the players leave, keeping what its event returns and the objects
	/// left here for their return.
	/// </summary>
	public void Leave()
	{
		if (m_instance == null)
		{
			return;
		}
		RoomEvent roomEvent = m_instance.GetComponentInChildren<RoomEvent>();
		if (roomEvent != null)
		{
			m_savedData = roomEvent.UnInitialize();
		}
		m_persistentObjects.RemoveAll(persistent => persistent == null);
		foreach (GameObject persistent in m_persistentObjects)
		{
			persistent.transform.parent = null;
			persistent.SetActive(false);
		}
		m_enemyList.Clear();
		m_hasEnemies = false;
		m_instance.SetActive(false);
		Object.Destroy(m_instance);
		m_instance = null;
	}

	/// <summary>
	/// Fills the room with enemies for level a_level: its spawners, in a random order, each spawn
	/// one until the room's worth of enemies is spent. A bigger room holds more.
	/// </summary>
	public void SpawnEnemies(int a_level)
	{
		ModuleInfo info = m_instance.GetComponentInChildren<ModuleInfo>();
		float scaler = info == null ? 1.0f : info.EnemySpawnPointScaler;
		float points = (ENEMY_POINTS + ENEMY_POINTS_PER_LEVEL * a_level) * scaler;
		List<ArchetypeSpawner> spawners = new List<ArchetypeSpawner>(m_instance.GetComponentsInChildren<ArchetypeSpawner>());
		while (points > 0.0f && spawners.Count > 0)
		{
			ArchetypeSpawner spawner = spawners[Random.Range(0, spawners.Count)];
			spawners.Remove(spawner);
			points -= spawner.SpawnEnemy(this, a_level, scaler);
		}
	}

	/// <summary>
	/// Each of the room's container spawn points may place a container, dressed for the level's
	/// season; a container stays in the room until it is broken.
	/// </summary>
	public void SpawnContainers()
	{
		string season = m_levelManager.LevelTheme.ToString().Substring("LEVEL_".Length);
		foreach (ContainerSpawn spawn in m_instance.GetComponentsInChildren<ContainerSpawn>())
		{
			GameObject container = spawn.SpawnContainer(season);
			if (container != null)
			{
				m_persistentObjects.Add(container);
			}
		}
	}

	/// <summary>
	/// Adds a_object to the objects kept in this room, or takes it out.
	/// </summary>
	public void UpdatePersistentObjectList(GameObject a_object, bool a_add)
	{
		if (a_add)
		{
			m_persistentObjects.Add(a_object);
		}
		else
		{
			m_persistentObjects.Remove(a_object);
		}
	}

	/// <summary>
	/// Counts a_object among the enemies the players must beat before they may leave; null only
	/// drops the enemies that are gone.
	/// </summary>
	public void UpdateCurrentEnemyRoomCount(GameObject a_object)
	{
		m_enemyList.RemoveAll(enemy => enemy == null);
		if (a_object != null)
		{
			m_enemyList.Add(a_object);
		}
	}

	/// <summary>
	/// The players may leave when the room is not locked and no enemy is left in it.
	/// </summary>
	public bool RoomChangeAllowed()
	{
		return !m_forceLock && RoomChangeTheoreticallyAllowed();
	}

	/// <summary>
	/// No enemy is left in the room, whether or not it is locked. When the last one has just
	/// gone, the heroes' own aspects hear the room was cleared.
	/// </summary>
	public bool RoomChangeTheoreticallyAllowed()
	{
		m_enemyList.RemoveAll(enemy => enemy == null);
		if (m_hasEnemies && m_enemyList.Count == 0)
		{
			foreach (GameObject player in GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().ActivePlayers)
			{
				if (player != null)
				{
					foreach (Aspect aspect in player.GetComponent<Player>().EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
					{
						aspect.UpdateRoomCompletionCount(player.GetComponent<Player>());
					}
				}
			}
		}
		m_hasEnemies = m_enemyList.Count > 0;
		return m_enemyList.Count == 0;
	}

	/// <summary>
	/// Whether an item of a_type lies in the room.
	/// </summary>
	public bool ContainsItemType(Pickup.PickupType a_type)
	{
		foreach (GameObject persistent in m_persistentObjects)
		{
			if (persistent != null && persistent.GetComponent<Pickup>() != null && persistent.GetComponent<Pickup>().m_pickupType == a_type)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Where players arriving through the exit on side a_direction stand; for None, where the
	/// level starts them.
	/// </summary>
	public Vector3 GetSpawnPosition(Direction a_direction)
	{
		return m_prefab.transform.FindChild("Spawn" + Name(a_direction)).position;
	}

	public bool HasExit(Direction a_direction)
	{
		return m_exits[(int)a_direction];
	}

	public void SetExit(Direction a_direction, bool a_open)
	{
		m_exits[(int)a_direction] = a_open;
	}

	/// <summary>
	/// The side's name in the names of a room's exits and spawn points, such as ExitLeft.
	/// </summary>
	public static string Name(Direction a_direction)
	{
		return a_direction.ToString().Substring("DIRECTION_".Length);
	}

	public int X
	{
		get
		{
			return m_x;
		}
		set
		{
			m_x = value;
		}
	}

	public int Z
	{
		get
		{
			return m_z;
		}
		set
		{
			m_z = value;
		}
	}

	/// <summary>
	/// The number the room's random layout is drawn from.
	/// </summary>
	public int Seed
	{
		get
		{
			return m_seed;
		}
		set
		{
			m_seed = value;
		}
	}

	public LevelManager.LevelType Theme
	{
		get
		{
			return m_theme;
		}
		set
		{
			m_theme = value;
		}
	}

	/// <summary>
	/// What the room is built from.
	/// </summary>
	public GameObject Prefab
	{
		get
		{
			return m_prefab;
		}
		set
		{
			m_prefab = value;
		}
	}

	/// <summary>
	/// The room's objects while the players are in it.
	/// </summary>
	public GameObject Instance
	{
		get
		{
			return m_instance;
		}
	}

	public bool HasExitLeft
	{
		get
		{
			return HasExit(Direction.DIRECTION_Left);
		}
	}

	public bool HasExitRight
	{
		get
		{
			return HasExit(Direction.DIRECTION_Right);
		}
	}

	public bool HasExitForward
	{
		get
		{
			return HasExit(Direction.DIRECTION_Forward);
		}
	}

	public bool HasExitBack
	{
		get
		{
			return HasExit(Direction.DIRECTION_Back);
		}
	}

	/// <summary>
	/// Whether the level uses this cell of its grid.
	/// </summary>
	public bool IsOnMap
	{
		get
		{
			return m_isOnMap;
		}
		set
		{
			m_isOnMap = value;
		}
	}

	/// <summary>
	/// The room whose way out leads to the next level.
	/// </summary>
	public bool IsExitRoom
	{
		get
		{
			return m_isExitRoom;
		}
		set
		{
			m_isExitRoom = value;
		}
	}

	public bool PreviouslyVisitedRoom
	{
		get
		{
			return m_previouslyVisitedRoom;
		}
	}

	/// <summary>
	/// A room not yet visited that an exit of a visited room leads into.
	/// </summary>
	public bool IsAdjacentToVisistedRoom
	{
		get
		{
			if (m_previouslyVisitedRoom || !m_isOnMap)
			{
				return false;
			}
			foreach (Direction direction in EXIT_DIRECTIONS)
			{
				Module neighbour = m_levelManager.GetNeighbour(this, direction);
				if (HasExit(direction) && neighbour != null && neighbour.PreviouslyVisitedRoom)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// While set, no one may leave the room.
	/// </summary>
	public bool ForceLock
	{
		get
		{
			return m_forceLock;
		}
		set
		{
			m_forceLock = value;
		}
	}

	public List<GameObject> EnemyList
	{
		get
		{
			return m_enemyList;
		}
	}

	/// <summary>
	/// The altar that leads out to the bonus room, where a container spawn placed one.
	/// </summary>
	public GameObject BonusRoomExit
	{
		get
		{
			return m_bonusRoomExit;
		}
		set
		{
			m_bonusRoomExit = value;
		}
	}

	public bool IsBossRoom
	{
		get
		{
			return m_isBossRoom;
		}
		set
		{
			m_isBossRoom = value;
		}
	}

	public bool IsEventRoom
	{
		get
		{
			return m_isEventRoom;
		}
		set
		{
			m_isEventRoom = value;
		}
	}

	public bool IsTreasureRoom
	{
		get
		{
			return m_isTreasureRoom;
		}
		set
		{
			m_isTreasureRoom = value;
		}
	}

	public bool IsShopRoomEntrance
	{
		get
		{
			return m_isShopRoomEntrance;
		}
		set
		{
			m_isShopRoomEntrance = value;
		}
	}

	/// <summary>
	/// A room the map marks as special: the shop, the treasure room, an event room or a boss's.
	/// </summary>
	public bool IsSpecialRoom
	{
		get
		{
			return m_isShopRoomEntrance || m_isTreasureRoom || m_isEventRoom || m_isBossRoom;
		}
	}

	/// <summary>
	/// A locked room takes a key to go into.
	/// </summary>
	public bool IsLocked
	{
		get
		{
			return m_isLocked;
		}
		set
		{
			m_isLocked = value;
		}
	}
}
