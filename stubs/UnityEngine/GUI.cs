// Stand-in for the Unity engine's immediate-mode GUI: what OnGUI draws (labels, buttons, textures,
// groups) is recorded for the frame with its screen rectangle, so a host can read the screen as
// text. There is no mouse: a host's click presses the button drawn with the text it names in the
// next frame, and no tooltip is hovered.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight,
		MiddleLeft, MiddleCenter, MiddleRight,
		LowerLeft, LowerCenter, LowerRight,
	}

	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic,
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit,
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment = TextAnchor.UpperLeft;
		public int fontSize;
		public FontStyle fontStyle;
		public bool wordWrap;

		/// <summary>A plain font's size: each character half the font size wide, one line high.</summary>
		public Vector2 CalcSize(GUIContent a_content)
		{
			float size = fontSize > 0 ? fontSize : 13f;
			return new Vector2(a_content.text.Length * size * 0.5f, size * 1.25f);
		}
	}

	public class GUIContent
	{
		public string text;
		public string tooltip;

		public GUIContent(string a_text) : this(a_text, string.Empty) { }

		public GUIContent(string a_text, string a_tooltip)
		{
			text = a_text ?? string.Empty;
			tooltip = a_tooltip ?? string.Empty;
		}
	}

	public static class GUI
	{
		/// <summary>One thing drawn this frame: its kind, its rectangle on screen and its text.</summary>
		public class Drawn
		{
			public string Kind;
			public Rect Area;
			public string Text;
			public Color Color;
			public int Depth;
		}

		internal static readonly List<Drawn> s_drawn = new List<Drawn>();
		static readonly Stack<Vector2> s_groups = new Stack<Vector2>();

		public static int depth;
		public static string tooltip = string.Empty;

		static string s_click;
		static int s_clickIndex;
		static int s_clickSeen;
		static bool s_clickArmed;

		/// <summary>The a_index-th button (from 1) whose text starts with a_text is pressed in the next frame.</summary>
		internal static void Click(string a_text, int a_index)
		{
			s_click = a_text;
			s_clickIndex = a_index;
			s_clickArmed = false;
		}

		static bool Pressed(string a_text)
		{
			if (s_click == null || !s_clickArmed || a_text == null || !a_text.StartsWith(s_click) || ++s_clickSeen < s_clickIndex)
			{
				return false;
			}
			s_click = null;
			return true;
		}

		internal static void Reset()
		{
			s_click = s_clickArmed ? null : s_click;
			s_clickArmed = s_click != null;
			s_clickSeen = 0;
			s_drawn.Clear();
			s_groups.Clear();
			tooltip = string.Empty;
		}

		/// <summary>
		/// Text drawn with no style is white, as in Unity's default skin; a control with no text
		/// but a style background is recorded as that image.
		/// </summary>
		static void Record(string a_kind, Rect a_area, string a_text, GUIStyle a_style)
		{
			if (string.IsNullOrEmpty(a_text) && a_style != null && a_style.normal.background != null)
			{
				a_kind = "Image";
				a_text = a_style.normal.background.name;
			}
			Vector2 offset = s_groups.Count > 0 ? s_groups.Peek() : new Vector2(0f, 0f);
			s_drawn.Add(new Drawn
			{
				Kind = a_kind,
				Area = new Rect(a_area.x + offset.x, a_area.y + offset.y, a_area.width, a_area.height),
				Text = a_text ?? string.Empty,
				Color = a_style == null ? Color.white : a_style.normal.textColor,
				Depth = depth,
			});
		}

		static string Name(Texture a_image) { return a_image == null ? string.Empty : a_image.name; }

		public static void Label(Rect a_area, string a_text, GUIStyle a_style) { Record("Label", a_area, a_text, a_style); }

		public static bool Button(Rect a_area, string a_text) { Record("Button", a_area, a_text, null); return Pressed(a_text); }
		public static bool Button(Rect a_area, string a_text, GUIStyle a_style) { Record("Button", a_area, a_text, a_style); return Pressed(a_text); }
		public static bool Button(Rect a_area, GUIContent a_content, GUIStyle a_style) { Record("Button", a_area, a_content.text, a_style); return Pressed(a_content.text); }

		public static void DrawTexture(Rect a_area, Texture a_image, ScaleMode a_mode)
		{
			Record("Image", a_area, Name(a_image), null);
		}

		public static void BeginGroup(Rect a_area) { BeginGroup(a_area, null); }

		public static void BeginGroup(Rect a_area, GUIStyle a_style)
		{
			Vector2 offset = s_groups.Count > 0 ? s_groups.Peek() : new Vector2(0f, 0f);
			s_groups.Push(new Vector2(offset.x + a_area.x, offset.y + a_area.y));
		}

		public static void EndGroup()
		{
			s_groups.Pop();
		}
	}
}
