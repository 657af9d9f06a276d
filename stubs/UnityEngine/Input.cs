// Stand-in for the Unity engine's Input: key, pad button and pad axis state that the host sets
// each frame (GetKeyDown and GetButtonDown/Up are edges of the frame they happen in), and the
// named virtual axes and buttons of ProjectSettings/InputManager.txt. An unknown name throws, as
// in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Backspace, Tab, Return, Escape, Space, Minus, Delete,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		Mouse0, Mouse1,
	}

	public static class Input
	{
		/// <summary>Where a virtual name reads from: a key, or a pad's button or axis.</summary>
		class Source
		{
			internal KeyCode m_key;
			internal int m_pad;
			internal string m_button;
			internal string m_axis;
		}

		static Dictionary<string, Source> s_settings;
		internal static readonly HashSet<string> s_held = new HashSet<string>();
		internal static readonly HashSet<string> s_down = new HashSet<string>();
		internal static readonly HashSet<string> s_up = new HashSet<string>();
		internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
		internal static string[] s_joystickNames = new string[0];

		internal static void Reset()
		{
			s_held.Clear();
			s_down.Clear();
			s_up.Clear();
			s_axes.Clear();
			s_joystickNames = new string[0];
		}

		internal static void EndFrame()
		{
			s_down.Clear();
			s_up.Clear();
		}

		internal static void Set(string a_control, bool a_held)
		{
			if (a_held && s_held.Add(a_control))
			{
				s_down.Add(a_control);
			}
			else if (!a_held && s_held.Remove(a_control))
			{
				s_up.Add(a_control);
			}
		}

		internal static string Pad(int a_pad, string a_button) { return "pad" + a_pad + " " + a_button; }

		static Source Setting(string a_name)
		{
			if (s_settings == null)
			{
				Dictionary<string, Source> settings = new Dictionary<string, Source>();
				foreach (string raw in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.txt")))
				{
					string line = raw.Trim();
					if (line.Length == 0 || line.StartsWith("#"))
					{
						continue;
					}
					string[] sides = line.Split('=');
					string[] words = sides[1].Trim().Split(' ');
					Source source = new Source();
					if (words[0] == "key")
					{
						source.m_key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
					}
					else
					{
						source.m_pad = int.Parse(words[1]);
						if (words[2] == "button")
						{
							source.m_button = words[3];
						}
						else
						{
							source.m_axis = words[3];
						}
					}
					settings[sides[0].Trim()] = source;
				}
				s_settings = settings;
			}
			Source found;
			if (!s_settings.TryGetValue(a_name, out found))
			{
				throw new ArgumentException("Input Axis " + a_name + " is not setup.");
			}
			return found;
		}

		static string Control(Source a_source)
		{
			return a_source.m_button != null ? Pad(a_source.m_pad, a_source.m_button) : a_source.m_key.ToString();
		}

		public static bool GetKey(KeyCode a_key) { return s_held.Contains(a_key.ToString()); }
		public static bool GetKeyDown(KeyCode a_key) { return s_down.Contains(a_key.ToString()); }

		public static bool GetButton(string a_name) { return GetAxisRaw(a_name) != 0f; }

		public static bool GetButtonDown(string a_name)
		{
			Source source = Setting(a_name);
			return source.m_axis == null && s_down.Contains(Control(source));
		}

		public static bool GetButtonUp(string a_name)
		{
			Source source = Setting(a_name);
			return source.m_axis == null && s_up.Contains(Control(source));
		}

		/// <summary>A pad axis's value, or 1 while the named key or button is held.</summary>
		public static float GetAxisRaw(string a_name)
		{
			Source source = Setting(a_name);
			if (source.m_axis != null)
			{
				float value;
				return s_axes.TryGetValue(Pad(source.m_pad, source.m_axis), out value) ? value : 0f;
			}
			return s_held.Contains(Control(source)) ? 1f : 0f;
		}

		/// <summary>No smoothing: the same as GetAxisRaw.</summary>
		public static float GetAxis(string a_name) { return GetAxisRaw(a_name); }

		/// <summary>
		/// Unlike Unity, which reports the frame a mouse button is pressed or released, this stub
		/// always returns false, and GetMouseButtonUp below does the same, so mouse clicks never
		/// reach the game.
		/// </summary>
		public static bool GetMouseButtonDown(int a_button) { return false; }
		public static bool GetMouseButtonUp(int a_button) { return false; }
		/// <summary>
		/// Unity gives the pointer's pixel position here, but this stub always gives the origin.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static string[] GetJoystickNames() { return s_joystickNames; }
	}
}
