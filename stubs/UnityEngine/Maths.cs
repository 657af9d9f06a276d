// Stand-in for the Unity engine's maths types (Vector2, Vector3, Quaternion, Color, Rect, Bounds,
// Mathf, Random): only the members the game calls, with Unity's conventions (left-handed axes,
// degrees, Euler order Z then X then Y, Range's int upper bound exclusive).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float a_x, float a_y) { x = a_x; y = a_y; }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float a_x, float a_y) { x = a_x; y = a_y; z = 0f; }
		public Vector3(float a_x, float a_y, float a_z) { x = a_x; y = a_y; z = a_z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			return toTarget.magnitude <= maxDistanceDelta ? target : current + toTarget / toTarget.magnitude * maxDistanceDelta;
		}
		public static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		public static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }

		/// <summary>The unsigned angle in degrees between two directions.</summary>
		public static float Angle(Vector3 from, Vector3 to)
		{
			// A zero-length direction normalizes to zero, so the dot is 0 and this returns 90
			// degrees, unlike Unity, which returns 0 when either vector is near zero length.
			float d = Mathf.Clamp(Dot(from.normalized, to.normalized), -1f, 1f);
			return (float)Math.Acos(d) * Mathf.Rad2Deg;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>Approximate equality, as Unity's: closer than 1e-5.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float a_x, float a_y, float a_z, float a_w) { x = a_x; y = a_y; z = a_z; w = a_w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion AngleAxis(float a_degrees, Vector3 a_axis)
		{
			float half = a_degrees * Mathf.Deg2Rad * 0.5f;
			Vector3 n = a_axis.normalized * (float)Math.Sin(half);
			return new Quaternion(n.x, n.y, n.z, (float)Math.Cos(half));
		}

		/// <summary>Rotates z degrees around z, then x around x, then y around y.</summary>
		public static Quaternion Euler(float a_x, float a_y, float a_z)
		{
			return AngleAxis(a_y, Vector3.up) * AngleAxis(a_x, Vector3.right) * AngleAxis(a_z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 a_euler) { return Euler(a_euler.x, a_euler.y, a_euler.z); }

		public static Quaternion LookRotation(Vector3 a_forward) { return LookRotation(a_forward, Vector3.up); }

		public static Quaternion LookRotation(Vector3 a_forward, Vector3 a_up)
		{
			Vector3 f = a_forward.normalized;
			if (f.sqrMagnitude < 1e-10f)
			{
				// Unity also logs a message about a zero viewing vector before returning identity,
				// but this stub returns it silently.
				return identity;
			}
			Vector3 r = Vector3.Cross(a_up, f).normalized;
			if (r.sqrMagnitude < 1e-10f)
			{
				r = Vector3.Cross(Vector3.forward, f).normalized;
			}
			Vector3 u = Vector3.Cross(f, r);
			// Rotation matrix with columns r, u, f.
			float trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			else if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			else if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			else
			{
				float s = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
				q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
			}
			return q;
		}

		/// <summary>
		/// Unity offers this as the static Quaternion.Inverse(q), while this stub makes it an
		/// instance method that returns the conjugate, which is the true inverse only for a unit
		/// quaternion.
		/// </summary>
		public Quaternion Inverse() { return new Quaternion(-x, -y, -z, w); }

		public Vector3 eulerAngles
		{
			get
			{
				// Inverse of Euler's Y * X * Z order.
				float sinX = 2f * (w * x - y * z);
				float ex = Math.Abs(sinX) >= 1f ? Math.Sign(sinX) * 90f : (float)Math.Asin(sinX) * Mathf.Rad2Deg;
				float ey = (float)Math.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y)) * Mathf.Rad2Deg;
				float ez = (float)Math.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z)) * Mathf.Rad2Deg;
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
		}

		static float Wrap(float a_degrees)
		{
			a_degrees %= 360f;
			return a_degrees < 0f ? a_degrees + 360f : a_degrees;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float a_r, float a_g, float a_b) { r = a_r; g = a_g; b = a_b; a = 1f; }
		public Color(float a_r, float a_g, float a_b, float a_a) { r = a_r; g = a_g; b = a_b; a = a_a; }

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color grey { get { return gray; } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.921568632f, 0.0156862754f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float a_x, float a_y, float a_width, float a_height) { x = a_x; y = a_y; width = a_width; height = a_height; }

		/// <summary>Moving the left edge keeps the right edge where it is.</summary>
		public float xMin { get { return x; } set { float max = x + width; x = value; width = max - x; } }
		public float yMin { get { return y; } set { float max = yMax; y = value; height = max - y; } }
		public float yMax { get { return y + height; } set { height = value - y; } }

		public override string ToString() { return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public struct Bounds
	{
		Vector3 m_center;
		Vector3 m_extents;

		public Bounds(Vector3 a_center, Vector3 a_size) { m_center = a_center; m_extents = a_size * 0.5f; }

		public Vector3 center { get { return m_center; } set { m_center = value; } }
		public Vector3 size { get { return m_extents * 2f; } set { m_extents = value * 0.5f; } }
		public Vector3 extents { get { return m_extents; } }
		public Vector3 min { get { return m_center - m_extents; } }
		public Vector3 max { get { return m_center + m_extents; } }

		public bool Intersects(Bounds a_other)
		{
			return min.x <= a_other.max.x && max.x >= a_other.min.x && min.y <= a_other.max.y && max.y >= a_other.min.y
				&& min.z <= a_other.max.z && max.z >= a_other.min.z;
		}

		public Vector3 ClosestPoint(Vector3 a_point) { return Vector3.Max(min, Vector3.Min(max, a_point)); }
	}

	public struct Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		/// <summary>
		/// An empty array throws IndexOutOfRangeException here, but Unity's Min returns 0 for no
		/// values.
		/// </summary>
		public static float Min(params float[] values) { float m = values[0]; foreach (float v in values) m = v < m ? v : m; return m; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		/// <summary>
		/// An empty array throws IndexOutOfRangeException here, and the int overload below does the
		/// same, but Unity's Max returns 0 for no values.
		/// </summary>
		public static float Max(params float[] values) { float m = values[0]; foreach (float v in values) m = v > m ? v : m; return m; }
		public static int Max(params int[] values) { int m = values[0]; foreach (int v in values) m = v > m ? v : m; return m; }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		/// <summary>Halves round to the even neighbour, as Unity's.</summary>
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : (v > max ? max : v); }
		public static int Clamp(int v, int min, int max) { return v < min ? min : (v > max ? max : v); }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random
	{
		static readonly System.Random s_random = new System.Random();

		/// <summary>An int from min up to, not including, max; min itself where max is not above it.</summary>
		public static int Range(int a_min, int a_max) { return a_max <= a_min ? a_min : s_random.Next(a_min, a_max); }

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float a_min, float a_max) { return a_min + (float)s_random.NextDouble() * (a_max - a_min); }

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = s_random.NextDouble() * Math.PI * 2.0;
				double radius = Math.Sqrt(s_random.NextDouble());
				return new Vector2((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius));
			}
		}
	}
}
