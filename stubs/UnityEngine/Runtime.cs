// Stand-in for the Unity engine's runtime services the game calls: Time, Application (levels,
// quit, data path), Resources (registered prefabs, else a blank texture), Debug (to the engine's
// log), Screen, Cursor and WWW.
using System;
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

		/// <summary>There is no picture to take: logs the file it would have written.</summary>
		public static void CaptureScreenshot(string a_fileName)
		{
			Engine.Log("Screenshot: " + a_fileName);
		}
	}

	public static class Resources
	{
		/// <summary>The prefab registered for the path, else a blank texture named after it.</summary>
		public static Object Load(string a_path)
		{
			GameObject prefab = Engine.Prefab(a_path);
			if (prefab != null)
			{
				return prefab;
			}
			Texture2D blank = new Texture2D();
			blank.name = a_path;
			return blank;
		}
	}

	public static class Debug
	{
		public static void Log(object a_message) { Engine.Log(a_message + ""); }
		public static void LogWarning(object a_message) { Engine.Log("Warning: " + a_message); }
		public static void LogError(object a_message) { Engine.Log("Error: " + a_message); }
		public static void LogError(object a_message, Object a_context) { Engine.Log("Error: " + a_message); }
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

	/// <summary>Loads a texture from a URL; with no network and no art, a blank one at once.</summary>
	public class WWW
	{
		public WWW(string a_url)
		{
			texture = new Texture2D();
			texture.name = a_url;
		}

		public bool isDone { get { return true; } }
		public Texture2D texture { get; private set; }
	}
}
