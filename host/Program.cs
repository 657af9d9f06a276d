using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the game in a terminal: boots it, runs frames of 1/60 s, takes one command a line from
/// standard input and prints the screen's text whenever it changes, each scene that loads and the
/// game's log. It ends when the game quits or the input ends.
/// Commands: press KEY [KEY...] | hold KEY SECONDS | pad1 BUTTON | pad2 BUTTON | pad1 axis NAME VALUE |
/// down KEY | up KEY | wait SECONDS | click [N] TEXT | look | quit. KEY is a Unity key name such as Space, Escape, W or
/// UpArrow; click presses the N-th button on the screen whose text starts with TEXT, as the mouse
/// would. A scene name given at the start is played instead of the title, as the editor plays it.
/// </summary>
public static class HostProgram
{
	static List<string> s_lastScreen = new List<string>();
	static string s_lastLevel = string.Empty;

	public static int Main(string[] a_args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Program");
		Engine.Reset(data);
		Engine.Logged += line => Console.WriteLine("log: " + line);
		Scenes.Boot(a_args.Length > 0 ? a_args[0] : "Title");
		Show();
		string command;
		while (!Engine.QuitRequested && (command = Console.ReadLine()) != null)
		{
			try
			{
				Run(command);
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("? " + e.Message);
			}
		}
		Console.WriteLine(Engine.QuitRequested ? "== quit ==" : "== end of input ==");
		return 0;
	}

	/// <summary>Carries out one command line, running the frames it takes.</summary>
	public static void Run(string a_command)
	{
		string[] words = a_command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0])
		{
			case "press":
				// Keys named together go down in the same frame, such as S Space to drop down.
				for (int i = 1; i < words.Length; i++)
				{
					Key(words[i], true);
				}
				Frames(1);
				for (int i = 1; i < words.Length; i++)
				{
					Key(words[i], false);
				}
				Frames(1);
				break;
			case "hold":
				Key(words[1], true);
				Seconds(words[2]);
				Key(words[1], false);
				Frames(1);
				break;
			case "down":
			case "up":
				Key(words[1], words[0] == "down");
				Frames(1);
				break;
			case "pad1":
			case "pad2":
				int pad = words[0] == "pad1" ? 1 : 2;
				if (words[1] == "axis")
				{
					Engine.SetPadAxis(pad, words[2], float.Parse(words[3], System.Globalization.CultureInfo.InvariantCulture));
					Frames(1);
				}
				else
				{
					int button = int.Parse(words[1]);
					Engine.SetPadButton(pad, button, true);
					Frames(1);
					Engine.SetPadButton(pad, button, false);
					Frames(1);
				}
				break;
			case "wait":
				Seconds(words[1]);
				break;
			case "click":
				// click [N] TEXT: the N-th button (first by default) whose text starts with TEXT.
				int index = 1;
				int first = words.Length > 2 && int.TryParse(words[1], out index) ? 2 : 1;
				Engine.Click(string.Join(" ", words, first, words.Length - first), first == 2 ? index : 1);
				Frames(2);
				break;
			case "look":
				foreach (string line in Scenes.Look())
				{
					Console.WriteLine(line);
				}
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				throw new ArgumentException("unknown command: " + string.Join(" ", words));
		}
	}

	static void Key(string a_name, bool a_held)
	{
		KeyCode key;
		if (!Enum.TryParse(a_name, true, out key))
		{
			throw new ArgumentException("unknown key: " + a_name);
		}
		Engine.SetKey(key, a_held);
	}

	static void Seconds(string a_seconds)
	{
		float seconds = float.Parse(a_seconds, System.Globalization.CultureInfo.InvariantCulture);
		Frames((int)Math.Ceiling(seconds / Engine.FrameTime - 1e-3));
	}

	static void Frames(int a_count)
	{
		for (int i = 0; i < a_count && !Engine.QuitRequested; i++)
		{
			Engine.Step();
			Show();
		}
	}

	static void Show()
	{
		if (Application.loadedLevelName != s_lastLevel)
		{
			s_lastLevel = Application.loadedLevelName;
			Console.WriteLine("== scene " + s_lastLevel + " ==");
		}
		List<string> screen = Scenes.ScreenText();
		if (string.Join("\n", screen) != string.Join("\n", s_lastScreen))
		{
			s_lastScreen = screen;
			Console.WriteLine(string.Format("---- {0:0.00} s ----", Time.realtimeSinceStartup));
			foreach (string line in screen)
			{
				Console.WriteLine("  " + line);
			}
		}
	}
}
