// Stand-in for the Unity engine's runtime services the game calls: Time, Application (levels,
// quit, data path), Resources (registered prefabs, else a blank texture), Debug (to the engine's
// log), Screen, Cursor and WWW.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float s_time;
		static float s_realtime;

		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		/// <summary>Scaled seconds since the start, as at the beginning of this frame.</summary>
		public static float time { get { return s_time; } }
		/// <summary>Unscaled seconds of the frames run so far.</summary>
		public static float realtimeSinceStartup { get { return s_realtime; } }

		internal static void Reset()
		{
			s_time = 0f;
			s_realtime = 0f;
			timeScale = 1f;
			deltaTime = 0f;
		}

		internal static void BeginFrame()
		{
			deltaTime = Engine.FrameTime * timeScale;
		}

		internal static void EndFrame()
		{
			s_time += deltaTime;
			s_realtime += Engine.FrameTime;
		}
	}

	public static class Application
	{
		internal static string s_loadedLevelName = string.Empty;

		public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "unity-standin");
		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate = -1;

		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(string a_name)
		{
			Engine.s_pendingLevel = a_name;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}

		/// <summary>Nothing is rendered, so the screenshot is a blank image file; logs where it went.</summary>
		public static void CaptureScreenshot(string a_fileName)
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(a_fileName));
			System.IO.File.WriteAllBytes(a_fileName, new byte[0]);
			Engine.Log("Screenshot: " + a_fileName);
		}
	}

	public static class Resources
	{
		/// <summary>The prefab registered for the path, else a blank texture named after it.</summary>
		public static Object Load(string a_path)
		{
			return Load(a_path, typeof(Texture2D));
		}

		/// <summary>The prefab registered for the path, else a blank asset of the type, named after the path.</summary>
		public static Object Load(string a_path, Type a_type)
		{
			GameObject prefab = Engine.Prefab(a_path);
			if (prefab != null)
			{
				return prefab;
			}
			Object blank = (Object)Activator.CreateInstance(a_type);
			blank.name = a_path;
			return blank;
		}

		/// <summary>The prefabs registered in the folder a_path.</summary>
		public static Object[] LoadAll(string a_path)
		{
			return Engine.PrefabsIn(a_path + "/");
		}

		public static T Load<T>(string a_path) where T : Object
		{
			return Load(a_path, typeof(T)) as T;
		}
	}

	public static class Debug
	{
		public static void Log(object a_message) { Engine.Log(a_message + ""); }
		public static void LogWarning(object a_message) { Engine.Log("Warning: " + a_message); }
		public static void LogError(object a_message) { Engine.Log("Error: " + a_message); }
		public static void LogError(object a_message, Object a_context) { Engine.Log("Error: " + a_message); }
	}

	/// <summary>Kept in a file under the persistent data path, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values;
		static string s_file;

		static Dictionary<string, string> Values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (s_file != file)
				{
					s_file = file;
					s_values = new Dictionary<string, string>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							s_values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return s_values;
			}
		}

		static void Write()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(s_file));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in s_values)
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(s_file, lines);
		}

		public static int GetInt(string a_key) { return GetInt(a_key, 0); }
		public static int GetInt(string a_key, int a_default) { string value; return Values.TryGetValue(a_key, out value) ? int.Parse(value) : a_default; }
		public static void SetInt(string a_key, int a_value) { Values[a_key] = a_value.ToString(); Write(); }

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool showCursor = true;
	}

	public enum CursorMode
	{
		Auto,
		ForceSoftware,
	}

	public static class Cursor
	{
		internal static Texture2D s_texture;

		public static void SetCursor(Texture2D a_texture, Vector2 a_hotspot, CursorMode a_mode)
		{
			s_texture = a_texture;
		}
	}

	/// <summary>Loads a texture from a file:/// URL at once; with no art, a blank one.</summary>
	public class WWW
	{
		/// <summary>Reads a file:/// url at once: a texture named after the file, none where there is no file.</summary>
		public WWW(string a_url)
		{
			if (System.IO.File.Exists(a_url.Substring("file:///".Length)))
			{
				texture = new Texture2D();
				texture.name = a_url;
			}
		}

		public bool isDone { get { return true; } }
		public Texture2D texture { get; private set; }
	}
}
