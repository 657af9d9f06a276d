// Stand-in for the Unity engine's physics, plainly: colliders are boxes built from their transform
// and size (no rotation); queries test those boxes; OnTriggerEnter/Stay/Exit go to both objects of
// an overlapping pair where one is a trigger and one has a Rigidbody or CharacterController;
// CharacterController.Move moves the transform, stopped by solid colliders, axis by axis.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Impulse,
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>The box around the origin of this object, before scale.</summary>
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		internal Vector3 m_center = Vector3.zero;

		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.TransformPoint(m_center), Vector3.Scale(LocalSize, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z))));
			}
		}

		internal bool Live { get { return enabled && !m_destroyed && gameObject.Live; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center { get { return m_center; } set { m_center = value; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center { get { return m_center; } set { m_center = value; } }
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public bool isGrounded { get; private set; }
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }

		/// <summary>Moves by a_motion, one axis at a time, stopping an axis where it would run into a solid collider; one it
		/// already overlaps does not hold it.</summary>
		public void Move(Vector3 a_motion)
		{
			isGrounded = false;
			for (int axis = 0; axis < 3; axis++)
			{
				Vector3 step = new Vector3(axis == 0 ? a_motion.x : 0f, axis == 1 ? a_motion.y : 0f, axis == 2 ? a_motion.z : 0f);
				if (step == Vector3.zero)
				{
					continue;
				}
				Bounds before = bounds;
				transform.position += step;
				if (Physics.Blocked(this, before))
				{
					transform.position -= step;
					if (axis == 1 && a_motion.y < 0f)
					{
						isGrounded = true;
					}
				}
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		bool m_sleeping;

		public void AddForce(Vector3 a_force) { AddForce(a_force, ForceMode.Force); }

		public void AddForce(Vector3 a_force, ForceMode a_mode)
		{
			velocity += a_mode == ForceMode.Impulse ? a_force / mass : a_force / mass * Time.deltaTime;
			m_sleeping = false;
		}

		/// <summary>Pushes away from the centre, weaker with distance, nothing past the radius.</summary>
		public void AddExplosionForce(float a_force, Vector3 a_position, float a_radius, float a_upwardsModifier, ForceMode a_mode)
		{
			Vector3 away = transform.position - a_position;
			float distance = away.magnitude;
			if (distance > a_radius)
			{
				return;
			}
			float falloff = a_radius > 0f ? 1f - distance / a_radius : 1f;
			AddForce((away.normalized + Vector3.up * a_upwardsModifier * 0.1f).normalized * a_force * falloff, a_mode);
		}

		/// <summary>Falls under gravity and moves by its velocity; a kinematic body is moved by its scripts.</summary>
		internal void Move()
		{
			if (isKinematic)
			{
				return;
			}
			if (useGravity)
			{
				velocity += Physics.gravity * Time.deltaTime;
			}
			transform.position += velocity * Time.deltaTime;
		}

		public bool IsSleeping() { return m_sleeping; }
		public void WakeUp() { m_sleeping = false; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> s_touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> s_ignored = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset()
		{
			s_touching.Clear();
			s_ignored.Clear();
		}

		static List<Collider> All()
		{
			List<Collider> all = new List<Collider>();
			foreach (Component c in Engine.LiveComponents())
			{
				Collider collider = c as Collider;
				if (collider != null && collider.enabled)
				{
					all.Add(collider);
				}
			}
			return all;
		}

		static bool Ignored(Collider a, Collider b)
		{
			return s_ignored.Contains(new KeyValuePair<Collider, Collider>(a, b)) || s_ignored.Contains(new KeyValuePair<Collider, Collider>(b, a));
		}

		public static void IgnoreCollision(Collider a_first, Collider a_second, bool a_ignore = true)
		{
			s_ignored.Remove(new KeyValuePair<Collider, Collider>(a_second, a_first));
			if (a_ignore)
			{
				s_ignored.Add(new KeyValuePair<Collider, Collider>(a_first, a_second));
			}
			else
			{
				s_ignored.Remove(new KeyValuePair<Collider, Collider>(a_first, a_second));
			}
		}

		/// <summary>Whether a_mover touches a solid collider that it did not overlap at a_before.</summary>
		internal static bool Blocked(Collider a_mover, Bounds a_before)
		{
			Bounds box = a_mover.bounds;
			foreach (Collider other in All())
			{
				if (other != a_mover && !other.isTrigger && other.gameObject != a_mover.gameObject && !Ignored(a_mover, other) && other.bounds.Intersects(box) &&
					!Overlap(other.bounds, a_before))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Whether the boxes share some inside, more than a touching face.</summary>
		static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y && a.min.z < b.max.z && a.max.z > b.min.z;
		}

		/// <summary>The colliders whose boxes touch the sphere.</summary>
		public static Collider[] OverlapSphere(Vector3 a_center, float a_radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in All())
			{
				if (float.IsInfinity(a_radius) || (c.bounds.ClosestPoint(a_center) - a_center).sqrMagnitude <= a_radius * a_radius)
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		/// <summary>Where a ray enters a box, or -1; a ray starting inside the box does not hit it.</summary>
		static float Enter(Bounds a_box, Vector3 a_origin, Vector3 a_direction)
		{
			float near = 0f;
			float far = float.PositiveInfinity;
			float[] origin = { a_origin.x, a_origin.y, a_origin.z };
			float[] direction = { a_direction.x, a_direction.y, a_direction.z };
			float[] min = { a_box.min.x, a_box.min.y, a_box.min.z };
			float[] max = { a_box.max.x, a_box.max.y, a_box.max.z };
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				inside &= origin[i] > min[i] && origin[i] < max[i];
				if (Math.Abs(direction[i]) < 1e-8f)
				{
					if (origin[i] < min[i] || origin[i] > max[i])
					{
						return -1f;
					}
					continue;
				}
				float t1 = (min[i] - origin[i]) / direction[i];
				float t2 = (max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return inside || near > far ? -1f : near;
		}

		static RaycastHit[] Cast(Vector3 a_origin, Vector3 a_direction, float a_radius, float a_distance)
		{
			Vector3 direction = a_direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in All())
			{
				Bounds box = c.bounds;
				box.size += Vector3.one * a_radius * 2f;
				float t = Enter(box, a_origin, direction);
				if (t >= 0f && t <= a_distance)
				{
					hits.Add(new RaycastHit { collider = c, distance = t, point = a_origin + direction * t });
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		public static RaycastHit[] RaycastAll(Vector3 a_origin, Vector3 a_direction)
		{
			return Cast(a_origin, a_direction, 0f, float.PositiveInfinity);
		}

		public static RaycastHit[] RaycastAll(Vector3 a_origin, Vector3 a_direction, float a_distance)
		{
			return Cast(a_origin, a_direction, 0f, a_distance);
		}

		/// <summary>The nearest hit along the ray, if any.</summary>
		public static bool Raycast(Vector3 a_origin, Vector3 a_direction, out RaycastHit a_hit, float a_distance)
		{
			RaycastHit[] hits = Cast(a_origin, a_direction, 0f, a_distance);
			a_hit = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static RaycastHit[] SphereCastAll(Vector3 a_origin, float a_radius, Vector3 a_direction, float a_distance)
		{
			return Cast(a_origin, a_direction, a_radius, a_distance);
		}

		static bool Moves(Collider a_collider)
		{
			return a_collider is CharacterController || a_collider.GetComponent<Rigidbody>() != null;
		}

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>Moves the bodies, then sends OnTriggerEnter, Stay and Exit for this frame's overlaps.</summary>
		internal static void SendTriggers()
		{
			foreach (Component c in Engine.LiveComponents())
			{
				if (c is Rigidbody)
				{
					((Rigidbody)c).Move();
				}
			}
			List<Collider> all = All();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i];
					Collider b = all[j];
					if ((a.isTrigger || b.isTrigger) && (Moves(a) || Moves(b)) && a.gameObject != b.gameObject && !Ignored(a, b) && a.bounds.Intersects(b.bounds))
					{
						now.Add(new KeyValuePair<Collider, Collider>(a, b));
					}
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in now)
			{
				string message = s_touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
				Tell(pair.Key, pair.Value, message);
			}
			foreach (KeyValuePair<Collider, Collider> pair in s_touching)
			{
				// A collider destroyed or switched off while inside gets no exit, as in Unity.
				if (!now.Contains(pair) && pair.Key.Live && pair.Value.Live)
				{
					Tell(pair.Key, pair.Value, "OnTriggerExit");
				}
			}
			s_touching.Clear();
			s_touching.UnionWith(now);
		}

		static void Tell(Collider a, Collider b, string a_message)
		{
			TellOne(a, b, a_message);
			TellOne(b, a, a_message);
		}

		static void TellOne(Collider a_self, Collider a_other, string a_message)
		{
			foreach (Component c in a_self.gameObject.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.enabled && !mb.m_destroyed && a_self.Live && a_other.Live)
				{
					Engine.Send(mb, a_message, a_other);
				}
			}
		}
	}
}
