using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What Unity's scenes and prefabs would hold: the persistent game manager, one builder per scene
/// the code loads, and the prefabs it instantiates, each with only the objects and inspector
/// values the code looks up. Art is blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>The heroes in the order of the title's hero grid.</summary>
	static readonly string[] HEROES = { "Memnon", "Theseus", "Gilgamesh", "Chulainn", "Ghat", "Midas", "Hanuman" };

	/// <summary>
	/// Registers the scenes and prefabs, makes the objects that live across scenes, and loads the
	/// title, as starting the game does.
	/// </summary>
	public static void Boot()
	{
		Engine.RegisterScene("Title", BuildTitle);
		Engine.RegisterScene("Tutorial", BuildLevel);
		Engine.RegisterScene("GameLevel", BuildLevel);
		Engine.RegisterScene("GameOver", BuildGameOver);
		foreach (string hero in HEROES)
		{
			string name = hero;
			Engine.RegisterPrefab("Characters/Players/" + name, () => BuildHero(name));
		}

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
		guiManager.m_leftArrow = Blank("GUI/LeftArrow");
		guiManager.m_rightArrow = Blank("GUI/RightArrow");
		guiManager.m_lockedIcon = Blank("GUI/LockedIcon");
		guiManager.m_currentGodIcon = Blank("GUI/CurrentGodIcon");
		guiManager.m_backgroundLarge = Blank("GUI/BackgroundLarge");
		guiManager.m_textStyle = Style();
		ControlsHUD controls = gui.AddComponent<ControlsHUD>();
		controls.m_indicatorTexture = Blank("GUI/Indicator");
		controls.m_textStyle = Style();
		GameManager gameManager = root.AddComponent<GameManager>();
		gameManager.m_preLoadMeshes = new GameObject[0];
		gameManager.m_cursorIcon = Blank("GUI/Cursor");
		gameManager.m_cursorSwingIcon = Blank("GUI/CursorSwing");
		gameManager.m_players = new GameObject[HEROES.Length];
		for (int i = 0; i < HEROES.Length; ++i)
		{
			gameManager.m_players[i] = Resources.Load("Characters/Players/" + HEROES[i]) as GameObject;
		}
		root.SetActive(true);

		Application.LoadLevel("Title");
		Engine.Step();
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

	/// <summary>A hero: his class, input, movement, a body with a renderer, and a spell hand.</summary>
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
		hero.GetComponent<Player>().m_spellCastPoint = hand.transform;
		InputManager input = hero.AddComponent<InputManager>();
		input.m_castDirectionArrow = arrow;
		input.m_spellCastPoint = hand;
		hero.AddComponent<Movement>();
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

	static void BuildLevel()
	{
		MainCamera(new Vector3(0f, 10f, -30f)).gameObject.AddComponent<CameraFollow>();
	}

	static void BuildGameOver()
	{
		MainCamera(new Vector3(0f, 10f, -30f));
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
