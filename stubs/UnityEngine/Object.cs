// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// Transform, with Unity's destroyed-equals-null, tags, layers, active state, component lookup,
// Instantiate's serialised copy and the messages sent when a component wakes or dies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = string.Empty;
		internal bool m_destroyed;

		public string name
		{
			get { return this is Component ? ((Component)this).gameObject.m_name : m_name; }
			set { if (this is Component) ((Component)this).gameObject.m_name = value; else m_name = value; }
		}

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>The live components of a_type in active objects.</summary>
		public static Object[] FindObjectsOfType(Type a_type)
		{
			return Engine.LiveComponents().FindAll(c => a_type.IsInstanceOfType(c)).ToArray();
		}

		/// <summary>Destroys the object at the end of this frame.</summary>
		public static void Destroy(Object a_object) { Destroy(a_object, 0f); }

		/// <summary>Destroys the object at the end of the frame in which a_delay seconds have passed.</summary>
		public static void Destroy(Object a_object, float a_delay)
		{
			if (!IsNull(a_object))
			{
				Engine.s_toDestroy.Add(new KeyValuePair<Object, float>(a_object, Time.time + a_delay));
			}
		}

		public static void DontDestroyOnLoad(Object a_object)
		{
			GameObject go = a_object is Component ? ((Component)a_object).gameObject : a_object as GameObject;
			if (go != null)
			{
				go.transform.root.gameObject.m_keepOnLoad = true;
			}
		}

		public static Object Instantiate(Object a_original)
		{
			return Engine.Clone(a_original, null);
		}

		public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
		{
			return Engine.Clone(a_original, new KeyValuePair<Vector3, Quaternion>(a_position, a_rotation));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_keepOnLoad;
		/// <summary>Made while a prefab was built: never in a scene, so its components get no messages.</summary>
		internal bool m_asset;
		string m_tag = "Untagged";

		/// <summary>
		/// A plain field in this stub, so any int is kept, unlike Unity, whose layer property
		/// reports an error for values outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string a_name)
		{
			name = a_name;
			m_asset = Engine.s_buildingAsset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (!m_asset)
			{
				Engine.s_objects.Add(this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_transform; } }
		/// <summary>
		/// The setter stores any string in this stub, unlike Unity, which throws when the tag is
		/// not defined in the project's tag list.
		/// </summary>
		public string tag { get { return m_tag; } set { m_tag = value; } }
		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && !m_destroyed && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		internal bool Live { get { return !m_asset && !m_destroyed && activeInHierarchy; } }

		/// <summary>
		/// A plain string comparison in this stub, unlike Unity, which reports an error when a_tag
		/// is not a defined tag.
		/// </summary>
		public bool CompareTag(string a_tag) { return m_tag == a_tag; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public void SetActive(bool a_value)
		{
			if (a_value == m_activeSelf)
			{
				return;
			}
			bool wasLive = Live;
			m_activeSelf = a_value;
			if (!wasLive && Live)
			{
				Engine.Activate(this);
			}
			else if (wasLive && !Live)
			{
				Engine.Deactivate(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component a_component)
		{
			a_component.m_gameObject = this;
			m_components.Add(a_component);
			if (Live)
			{
				Engine.Wake(a_component);
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in m_components)
			{
				if (c is T && !c.m_destroyed)
				{
					return c as T;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in m_components)
			{
				if (c is T && !c.m_destroyed)
				{
					found.Add(c as T);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>This object's and its active children's components of type T, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(found, true);
			return found.ToArray();
		}

		internal void Collect<T>(List<T> a_found, bool a_first) where T : class
		{
			if (!m_activeSelf && !a_first)
			{
				return;
			}
			foreach (Component c in m_components)
			{
				if (c is T && !c.m_destroyed)
				{
					a_found.Add(c as T);
				}
			}
			foreach (Transform child in m_transform.m_children)
			{
				child.gameObject.Collect(a_found, false);
			}
		}

		public static GameObject FindGameObjectWithTag(string a_tag)
		{
			GameObject[] all = FindGameObjectsWithTag(a_tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject FindWithTag(string a_tag) { return FindGameObjectWithTag(a_tag); }

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string a_tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.s_objects)
			{
				if (go.m_tag == a_tag && go.Live)
				{
					found.Add(go);
				}
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.m_transform; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public Animation animation { get { return m_gameObject.animation; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
		public ParticleSystem particleSystem { get { return m_gameObject.particleSystem; } }

		public bool CompareTag(string a_tag) { return m_gameObject.CompareTag(a_tag); }
		public T GetComponent<T>() where T : class { return m_gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return m_gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (value == m_enabled)
				{
					return;
				}
				m_enabled = value;
				if (m_gameObject != null && m_gameObject.Live && this is MonoBehaviour)
				{
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				// Keeps the world position, rotation and scale, as Unity does.
				Vector3 position = this.position;
				Quaternion rotation = this.rotation;
				Vector3 scale = lossyScale;
				bool wasLive = gameObject.Live;
				if (m_parent != null)
				{
					m_parent.m_children.Remove(this);
				}
				m_parent = value;
				if (value != null)
				{
					value.m_children.Add(this);
				}
				this.rotation = rotation;
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(scale.x / parentScale.x, scale.y / parentScale.y, scale.z / parentScale.z);
				this.position = position;
				if (!wasLive && gameObject.Live)
				{
					Engine.Activate(gameObject);
				}
				else if (wasLive && !gameObject.Live)
				{
					Engine.Deactivate(gameObject);
				}
			}
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return m_children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException in this stub, where
		/// Unity throws its own UnityException.
		/// </summary>
		public Transform GetChild(int a_index) { return m_children[a_index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(m_children).GetEnumerator(); }

		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : m_parent.rotation.Inverse() * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>
		/// This stub scales by the lossy scale and then rotates, which matches Unity's full
		/// transform matrix only while no ancestor combines a rotation with a non-uniform scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 a_point) { return position + rotation * Vector3.Scale(lossyScale, a_point); }

		public Vector3 InverseTransformPoint(Vector3 a_point)
		{
			Vector3 local = rotation.Inverse() * (a_point - position);
			Vector3 scale = lossyScale;
			return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}

		public void Translate(Vector3 a_translation) { Translate(a_translation, Space.Self); }

		public void Translate(Vector3 a_translation, Space a_relativeTo)
		{
			position += a_relativeTo == Space.World ? a_translation : rotation * a_translation;
		}

		public void Rotate(float a_x, float a_y, float a_z) { Rotate(a_x, a_y, a_z, Space.Self); }

		public void Rotate(float a_x, float a_y, float a_z, Space a_relativeTo)
		{
			Rotate(Quaternion.Euler(a_x, a_y, a_z), a_relativeTo);
		}

		public void Rotate(Vector3 a_axis, float a_degrees, Space a_relativeTo)
		{
			Rotate(Quaternion.AngleAxis(a_degrees, a_axis), a_relativeTo);
		}

		void Rotate(Quaternion turn, Space a_relativeTo)
		{
			if (a_relativeTo == Space.Self)
			{
				localRotation = localRotation * turn;
			}
			else
			{
				rotation = turn * rotation;
			}
		}

		/// <summary>The descendant at a path of child names such as "A/B/C", else null.</summary>
		public Transform FindChild(string a_path)
		{
			Transform current = this;
			foreach (string part in a_path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.m_children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				current = next;
			}
			return current;
		}
	}

	public enum Space
	{
		World,
		Self,
	}
}
