using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What Unity's scenes and prefabs would hold: the persistent game manager, one builder per scene
/// the code loads, and the prefabs it instantiates, each with only the objects and inspector
/// values the code looks up. Art is blank placeholders.
/// </summary>
public static partial class Scenes
{
	/// <summary>The heroes in the order of the title's hero grid.</summary>
	static readonly string[] HEROES = { "Memnon", "Theseus", "Gilgamesh", "Chulainn", "Ghat", "Midas", "Hanuman" };

	/// <summary>
	/// Registers the scenes and prefabs, makes the objects that live across scenes, and loads the
	/// title, as starting the game does; or first loads a_scene, as the editor plays a scene opened
	/// directly, the objects that live across scenes waking in it.
	/// </summary>
	public static void Boot(string a_scene = "Title")
	{
		Engine.RegisterScene("Title", BuildTitle);
		Engine.RegisterScene("Tutorial", BuildLevel);
		Engine.RegisterScene("GameLevel", BuildLevel);
		Engine.RegisterScene("GameOver", BuildGameOver);
		Engine.RegisterScene("BattleRoom", BuildBattleRoom);
		foreach (string hero in HEROES)
		{
			string name = hero;
			Engine.RegisterPrefab("Characters/Players/" + name, () => BuildHero(name));
		}
		Engine.RegisterPrefab("Modules/Room", () => WithSpawners(BuildRoom("Room", false)));
		Engine.RegisterPrefab("Modules/Exit", () => WithSpawners(BuildRoom("Exit", true)));
		Engine.RegisterPrefab("Modules/Tutorial", () => BuildRoom("Tutorial", false));
		Engine.RegisterPrefab("Modules/Shop", () => BuildRoom("Shop", false));
		Engine.RegisterPrefab("Modules/FightRoom", () => BuildFightRoom(FightRoom.FightRoomType.TYPE_Hachiman));
		Engine.RegisterPrefab("Modules/FightRoomWorms", () => BuildFightRoom(FightRoom.FightRoomType.TYPE_Worms));
		Engine.RegisterPrefab("Modules/FightRoomFlies", () => BuildFightRoom(FightRoom.FightRoomType.TYPE_Flies));
		Engine.RegisterPrefab("Modules/FightRoomZealots", () => BuildFightRoom(FightRoom.FightRoomType.TYPE_Zealots));
		RegisterEventRooms();
		RegisterBosses();
		RegisterCapture();
		RegisterEnemies();
		RegisterWeapons();
		RegisterGifts();

		new GameObject("Steamworks").AddComponent<Steamworks>();

		GameObject root = new GameObject("GameManager");
		root.SetActive(false);
		root.tag = "GameManager";
		GameObject gui = new GameObject("GUIManager");
		gui.transform.parent = root.transform;
		GUIManager guiManager = gui.AddComponent<GUIManager>();
		guiManager.m_backgroundCharacterSelect = Blank("GUI/BackgroundCharacterSelect");
		guiManager.m_backgroundTitle = Blank("GUI/BackgroundTitle");
		guiManager.m_backgroundSmall = Blank("GUI/BackgroundSmall");
		guiManager.m_backgroundMedium = Blank("GUI/BackgroundMedium");
		guiManager.m_backgroundDescription = Blank("GUI/BackgroundDescription");
		guiManager.m_backgroundJournal = Blank("GUI/BackgroundJournal");
		guiManager.m_backgroundJournalNumbers = Blank("GUI/BackgroundJournalNumbers");
		guiManager.m_backgroundJournalDescription = Blank("GUI/BackgroundJournalDescription");
		guiManager.m_backgroundJournalIcon = Blank("GUI/BackgroundJournalIcon");
		guiManager.m_leftArrow = Blank("GUI/LeftArrow");
		guiManager.m_rightArrow = Blank("GUI/RightArrow");
		guiManager.m_lockedIcon = Blank("GUI/LockedIcon");
		guiManager.m_currentGodIcon = Blank("GUI/CurrentGodIcon");
		guiManager.m_backgroundLarge = Blank("GUI/BackgroundLarge");
		guiManager.m_loadingIcon = Blank("GUI/LoadingIcon");
		guiManager.m_minimapRoom = Blank("GUI/MinimapRoom");
		guiManager.m_minimapCurrentRoom = Blank("GUI/MinimapCurrentRoom");
		guiManager.m_minimapPlayer = Blank("GUI/MinimapPlayer");
		guiManager.m_minimapEnemy = Blank("GUI/MinimapEnemy");
		guiManager.m_minimapAlly = Blank("GUI/MinimapAlly");
		guiManager.m_textStyle = Style();
		StatsHUD stats = gui.AddComponent<StatsHUD>();
		stats.m_textStyle = Style();
		stats.m_backgroundTexture = Blank("Map/BackgroundTexture");
		stats.m_parchmentOverlayTextureSmall = Blank("Map/ParchmentOverlayTextureSmall");
		stats.m_parchmentOverlayTextureBig = Blank("Map/ParchmentOverlayTextureBig");
		stats.m_mapOverlayTexture = Blank("Map/MapOverlayTexture");
		stats.m_borderTexture = Blank("Map/BorderTexture");
		stats.m_roomTexture = Blank("Map/RoomTexture");
		stats.m_adjacentRoomTexture = Blank("Map/AdjacentRoomTexture");
		stats.m_doorTexture = Blank("Map/DoorTexture");
		stats.m_lockedDoorTexture = Blank("Map/LockedDoorTexture");
		stats.m_playerIcon = Blank("Map/PlayerIcon");
		stats.m_bossIcon = Blank("Map/BossIcon");
		stats.m_shopIcon = Blank("Map/ShopIcon");
		stats.m_heartIcon = Blank("Map/HeartIcon");
		stats.m_keyIcon = Blank("Map/KeyIcon");
		stats.m_influenceIcon = Blank("Map/InfluenceIcon");
		stats.m_passiveIcon = Blank("Map/PassiveIcon");
		stats.m_aspectIcon = Blank("Map/AspectIcon");
		stats.m_weaponIcon = Blank("Map/WeaponIcon");
		stats.m_spellIcon = Blank("Map/SpellIcon");
		stats.m_treasureIcon = Blank("Map/TreasureIcon");
		stats.m_eventIcon = Blank("Map/EventIcon");
		stats.m_breathIcon = Blank("Map/BreathIcon");
		stats.m_spiritIcon = Blank("Map/SpiritIcon");
		ControlsHUD controls = gui.AddComponent<ControlsHUD>();
		controls.m_indicatorTexture = Blank("GUI/Indicator");
		controls.m_textStyle = Style();
		GameManager gameManager = root.AddComponent<GameManager>();
		gameManager.m_preLoadMeshes = new GameObject[0];
		gameManager.m_cursorIcon = Blank("GUI/Cursor");
		gameManager.m_cursorSwingIcon = Blank("GUI/CursorSwing");
		gameManager.m_players = Prefabs("Characters/Players/", HEROES);
		if (a_scene != "Title")
		{
			Object.DontDestroyOnLoad(root);
			Application.LoadLevel(a_scene);
			Engine.Step();
			root.SetActive(true);
			return;
		}
		root.SetActive(true);

		Application.LoadLevel("Title");
		Engine.Step();
	}

	/// <summary>The prefabs a_folder holds under a_names, in that order.</summary>
	static GameObject[] Prefabs(string a_folder, string[] a_names)
	{
		GameObject[] prefabs = new GameObject[a_names.Length];
		for (int i = 0; i < a_names.Length; ++i)
		{
			prefabs[i] = Resources.Load(a_folder + a_names[i]) as GameObject;
		}
		return prefabs;
	}

	static Texture2D Blank(string a_name)
	{
		return Resources.Load(a_name) as Texture2D;
	}

	static GameObject Child(GameObject a_parent, string a_name, Vector3 a_localPosition)
	{
		GameObject child = new GameObject(a_name);
		child.transform.parent = a_parent.transform;
		child.transform.localPosition = a_localPosition;
		return child;
	}

	static GUIStyle Style()
	{
		GUIStyle style = new GUIStyle();
		style.normal.textColor = Color.white;
		return style;
	}

	static Camera MainCamera(Vector3 a_position)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = a_position;
		camera.AddComponent<Camera>();
		camera.AddComponent<Fade>();
		return camera.GetComponent<Camera>();
	}

	/// <summary>
	/// A hero: his class, input, movement, a body with a renderer, a spell hand, a weapon hand
	/// with his own weapon, the marker over his head and the ring of mana orbs shown while he
	/// holds a spell.
	/// </summary>
	static GameObject BuildHero(string a_name)
	{
		GameObject hero = new GameObject(a_name);
		hero.tag = "Player";
		hero.AddComponent<CharacterController>();
		Child(hero, "Renderer", Vector3.zero).AddComponent<Renderer>();
		GameObject hand = Child(hero, "SpellCastPoint", new Vector3(1f, 1f, 0f));
		GameObject arrow = new GameObject("CastDirectionArrow");
		arrow.AddComponent<Renderer>();
		switch (a_name)
		{
			case "Memnon": hero.AddComponent<Memnon>(); break;
			case "Theseus": hero.AddComponent<Theseus>(); break;
			case "Gilgamesh": hero.AddComponent<Gilgamesh>(); break;
			case "Chulainn": hero.AddComponent<Chulainn>(); break;
			case "Ghat": hero.AddComponent<Ghat>(); break;
			case "Midas": hero.AddComponent<Midas>(); break;
			default: hero.AddComponent<Hanuman>(); break;
		}
		Player player = hero.GetComponent<Player>();
		player.m_spellCastPoint = hand.transform;
		player.m_weaponEquipPoint = Child(hero, "WeaponEquipPoint", new Vector3(1f, 1f, 0f)).transform;
		player.m_startingWeapon = HERO_WEAPONS[System.Array.IndexOf(HEROES, a_name)];
		player.m_leftHand = Child(hero, "LeftHand", new Vector3(-1f, 1f, 0f)).transform;
		player.m_headPoint = Child(hero, "HeadPoint", new Vector3(0f, 2f, 0f)).transform;
		Child(hero, "AilmentParticleSpawnPoint", new Vector3(0f, 1f, 0f));
		GameObject eye = Object.Instantiate(Resources.Load("AspectObjects/EyeOfBalor")) as GameObject;
		eye.name = "EyeOfBalor";
		eye.transform.parent = hero.transform;
		eye.transform.localPosition = new Vector3(-2f, 3f, 0f);
		GameObject indicator = Child(hero, "Indicator", new Vector3(0f, 3f, 0f));
		indicator.AddComponent<Renderer>();
		indicator.SetActive(false);
		GameObject ammo = Child(hero, "Ammo", new Vector3(0f, 3f, 0f));
		ammo.SetActive(false);
		ammo.AddComponent<Ammo>().m_ammoObject = Resources.Load("Spells/AmmoOrb") as GameObject;
		InputManager input = hero.AddComponent<InputManager>();
		input.m_castDirectionArrow = arrow;
		input.m_spellCastPoint = hand;
		hero.AddComponent<Movement>();
		Engine.AddClip(hero.AddComponent<Animation>(), "CS1mem2_walkUpTo", 2f);
		return hero;
	}

	static void BuildTitle()
	{
		Camera camera = MainCamera(new Vector3(0f, 10f, -30f));

		GameObject logo = new GameObject("Logo");
		logo.transform.position = new Vector3(0f, 18f, 0f);
		logo.AddComponent<Renderer>().material.name = "Logo";
		Child(Child(logo, "ASTRAL_Swirls", Vector3.zero), "GlowContainer", Vector3.zero).AddComponent<Renderer>();

		GameObject title = new GameObject("TitleScreen");
		title.SetActive(false);
		TitleScreen screen = title.AddComponent<TitleScreen>();
		screen.m_logo = logo;
		screen.m_bounceSpeed = 0.5f;
		screen.m_bounceTime = 2f;
		screen.m_aspectIcon = Blank("GUI/AspectIcon");
		screen.m_selectorIcon = Blank("GUI/Selector");
		screen.m_titleStyle = Style();
		screen.m_textStyle = Style();
		screen.m_selectorStyle = Style();
		screen.m_playerOneSpawnPoint = Child(title, "PlayerOneSpawnPoint", new Vector3(-40f, 0f, 0f)).transform;
		screen.m_playerOneMoveToPoint = Child(title, "PlayerOneMoveToPoint", new Vector3(-12f, 0f, 0f)).transform;
		screen.m_playerTwoSpawnPoint = Child(title, "PlayerTwoSpawnPoint", new Vector3(40f, 0f, 0f)).transform;
		screen.m_playerTwoMoveToPoint = Child(title, "PlayerTwoMoveToPoint", new Vector3(12f, 0f, 0f)).transform;
		screen.m_characterInfoBackground = Blank("GUI/CharacterInfoBackground");
		screen.m_characterUnlockedIcons = new Texture2D[HEROES.Length];
		screen.m_characterLockedIcons = new Texture2D[HEROES.Length];
		for (int i = 0; i < HEROES.Length; ++i)
		{
			screen.m_characterUnlockedIcons[i] = Blank("CharacterIcons/" + HEROES[i]);
			screen.m_characterLockedIcons[i] = Blank("CharacterIcons/Locked" + HEROES[i]);
		}
		screen.m_characterSelectorIcons = new Texture2D[] { Blank("GUI/PlayerOneSelector"), Blank("GUI/PlayerTwoSelector") };
		// The credits movie's frames are art: a blank movie, which ends as soon as it plays.
		screen.m_creditsMovie = new MovieTexture();
		screen.m_creditsMovie.name = "Movies/Credits";
		title.SetActive(true);
	}

	/// <summary>
	/// A box collider child, solid or a trigger, centred at a_centre.
	/// </summary>
	static GameObject Box(GameObject a_parent, string a_name, Vector3 a_centre, Vector3 a_size, bool a_trigger)
	{
		GameObject box = Child(a_parent, a_name, a_centre);
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.size = a_size;
		collider.isTrigger = a_trigger;
		box.tag = a_trigger ? "Untagged" : "Boundary";
		// Volumes that only notice who enters are not hit by projectiles.
		box.layer = a_trigger ? Layer.InteractiveObjects : 0;
		return box;
	}

	/// <summary>
	/// An exit on one side, and the wall that is its door.
	/// </summary>
	static void Exit(GameObject a_room, Direction a_direction, Vector3 a_centre, Vector3 a_size, GameObject a_door)
	{
		ModuleExit exit = Box(a_room, "Exit" + Module.Name(a_direction), a_centre, a_size, true).AddComponent<ModuleExit>();
		exit.m_direction = a_direction;
		exit.m_door = a_door;
	}

	/// <summary>
	/// A room 40 wide and 14 high, its floor's top at 0. Left and right exits are at its ends;
	/// forward is up through a hole in the ceiling, reached by four one-way platforms 2.5 apart; back is down
	/// through a one-way piece of the floor. Each exit's door is the wall that fills it. The
	/// exit room also has the way on to the next level, right of the middle.
	/// </summary>
	static GameObject BuildRoom(string a_name, bool a_levelExit)
	{
		GameObject room = new GameObject(a_name);
		Box(room, "RoomEdges", new Vector3(0f, 7f, 0f), new Vector3(42f, 16f, 4f), true).tag = "RoomEdges";
		Box(room, "FloorLeft", new Vector3(-12f, -0.5f, 0f), new Vector3(18f, 1f, 4f), false);
		Box(room, "FloorRight", new Vector3(12f, -0.5f, 0f), new Vector3(18f, 1f, 4f), false);
		Box(room, "FloorBack", new Vector3(0f, -0.5f, 0f), new Vector3(6f, 1f, 4f), false).tag = "OneWay";
		Box(room, "CeilingLeft", new Vector3(-12f, 14.5f, 0f), new Vector3(18f, 1f, 4f), false);
		Box(room, "CeilingRight", new Vector3(12f, 14.5f, 0f), new Vector3(18f, 1f, 4f), false);
		for (int platform = 1; platform <= 4; platform++)
		{
			Box(room, "Platform" + platform, new Vector3(0f, 2.5f * platform - 0.25f, 0f), new Vector3(6f, 0.5f, 4f), false).tag = "OneWay";
		}
		Exit(room, Direction.DIRECTION_Left, new Vector3(-21.6f, 7f, 0f), new Vector3(2.8f, 14f, 4f), Box(room, "WallLeft", new Vector3(-20.5f, 7f, 0f), new Vector3(1f, 14f, 4f), false));
		Exit(room, Direction.DIRECTION_Right, new Vector3(21.6f, 7f, 0f), new Vector3(2.8f, 14f, 4f), Box(room, "WallRight", new Vector3(20.5f, 7f, 0f), new Vector3(1f, 14f, 4f), false));
		Exit(room, Direction.DIRECTION_Forward, new Vector3(0f, 16.1f, 0f), new Vector3(6f, 1.8f, 4f), Box(room, "WallForward", new Vector3(0f, 14.5f, 0f), new Vector3(6f, 1f, 4f), false));
		Exit(room, Direction.DIRECTION_Back, new Vector3(0f, -3.7f, 0f), new Vector3(6f, 2.6f, 4f), Box(room, "WallBack", new Vector3(0f, -2.2f, 0f), new Vector3(6f, 0.4f, 4f), false));
		if (a_levelExit)
		{
			Exit(room, Direction.DIRECTION_None, new Vector3(12f, 1.5f, 0f), new Vector3(2f, 3f, 4f), Child(room, "LevelExitGate", new Vector3(12f, 1.5f, 0f)));
			room.transform.FindChild("ExitNone").name = "LevelExit";
		}
		Child(room, "SpawnNone", new Vector3(-10f, 1.1f, 0f));
		Child(room, "SpawnLeft", new Vector3(-17f, 1.1f, 0f));
		Child(room, "SpawnRight", new Vector3(17f, 1.1f, 0f));
		Child(room, "SpawnForward", new Vector3(0f, 11.1f, 0f));
		Child(room, "SpawnBack", new Vector3(6f, 1.1f, 0f));
		return room;
	}

	static void BuildLevel()
	{
		MainCamera(new Vector3(0f, 10f, -30f)).gameObject.AddComponent<CameraFollow>();
	}

	/// <summary>
	/// The results screen on the camera, whose fade it uses, with the credits as a blank movie.
	/// </summary>
	static void BuildGameOver()
	{
		GameOverScreen screen = MainCamera(new Vector3(0f, 10f, -30f)).gameObject.AddComponent<GameOverScreen>();
		screen.m_backgroundTexture = Blank("GUI/GameOverBackground");
		screen.m_bigBorderTexture = Blank("GUI/BigBorder");
		screen.m_smallBorderTexture = Blank("GUI/SmallBorder");
		screen.m_parchmentTexture = Blank("GUI/Parchment");
		screen.m_textStyle = Style();
		screen.m_creditsMovie = new MovieTexture();
		screen.m_creditsMovie.name = "Movies/Credits";
	}

	/// <summary>
	/// The text on the screen, top to bottom and left to right, one line for each row; text
	/// drawn in a colour other than white says so, and icons show as [name]. Backgrounds and
	/// full-screen images are left out.
	/// </summary>
	public static List<string> ScreenText()
	{
		List<GUI.Drawn> drawn = Engine.Screen;
		drawn.RemoveAll(d => d.Text.Trim().Length == 0 || (d.Kind == "Image" && (d.Area.width > 0.2f * Screen.width || d.Area.height > 0.2f * Screen.height)));
		drawn.Sort((a, b) => a.Area.y.CompareTo(b.Area.y));
		List<string> lines = new List<string>();
		for (int first = 0; first < drawn.Count; )
		{
			int end = first;
			while (end < drawn.Count && drawn[end].Area.y - drawn[first].Area.y < 0.02f * Screen.height)
			{
				end++;
			}
			List<GUI.Drawn> row = drawn.GetRange(first, end - first);
			row.Sort((a, b) => a.Area.x.CompareTo(b.Area.x));
			List<string> texts = new List<string>();
			foreach (GUI.Drawn d in row)
			{
				texts.Add(d.Kind == "Image" ? "[" + d.Text.Substring(d.Text.LastIndexOf('/') + 1) + "]" : d.Text.Replace("\n", " / ") + Colour(d.Color));
			}
			lines.Add(string.Join("   ", texts));
			first = end;
		}
		return lines;
	}

	/// <summary>
	/// What the camera would show: the level, its season and the room (its place on the grid, its
	/// kind, its open and shut exits), then each hero, item and room event in it with its place,
	/// and health (with armored health) where it has one.
	/// </summary>
	public static List<string> Look()
	{
		if (Application.loadedLevelName == "Capture")
		{
			return LookCapture();
		}
		List<string> lines = new List<string>();
		GameManager gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		Module room = gameManager.Level.CurrentModule;
		if (room == null || room.Instance == null)
		{
			lines.Add("no room");
			return lines;
		}
		List<string> open = new List<string>();
		List<string> shut = new List<string>();
		foreach (ModuleExit exit in room.Instance.GetComponentsInChildren<ModuleExit>())
		{
			string side = exit.m_direction == Direction.DIRECTION_None ? "next level" : Module.Name(exit.m_direction);
			(room.RoomChangeAllowed() ? open : shut).Add(side);
		}
		lines.Add(string.Format("level {0} {1}, room {2},{3} ({4}), open: {5}; shut: {6}", gameManager.LevelNum, gameManager.Level.GetSeasonName(),
			room.X, room.Z, room.IsExitRoom ? "exit room" : room.Prefab.name, open.Count > 0 ? string.Join(" ", open) : "none", shut.Count > 0 ? string.Join(" ", shut) : "none"));
		foreach (System.Type kind in new[] { typeof(Character), typeof(Pickup), typeof(RoomEvent), typeof(DynamicObject) })
		{
			foreach (Object found in Object.FindObjectsOfType(kind))
			{
				Component thing = (Component)found;
				Vector3 place = thing.transform.position;
				Character character = thing as Character;
				lines.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  {0} at ({1:0.0}, {2:0.0}){3}", thing.name, place.x, place.y,
					character == null ? string.Empty : string.Format(" health {0}/{1}", character.CurrentHealth, character.GetTotalMaxHealth()) +
					(character.CurrentArmorHealth > 0 ? " + " + character.CurrentArmorHealth + " armor" : string.Empty) +
					(character is Player && character.EquippedMeleeWeapon != null ? ", holding " + character.EquippedMeleeWeapon.GetWeaponName() : string.Empty)));
			}
		}
		return lines;
	}

	static string Colour(Color a_colour)
	{
		if (a_colour.r > 0.9f && a_colour.g > 0.9f && a_colour.b > 0.9f)
		{
			return string.Empty;
		}
		if (a_colour.g > 0.9f && a_colour.r < 0.1f && a_colour.b < 0.1f)
		{
			return " (green)";
		}
		if (a_colour.r < 0.1f && a_colour.g < 0.1f && a_colour.b < 0.1f)
		{
			return " (black)";
		}
		if (System.Math.Abs(a_colour.r - a_colour.g) < 0.05f && System.Math.Abs(a_colour.g - a_colour.b) < 0.05f)
		{
			return " (grey)";
		}
		return " " + a_colour;
	}
}
