// The stand-in engine's own class, which Unity lacks: what a host (the start or a test) calls to
// register scenes and prefabs, step frames, set input and read the drawn screen. It also runs the
// frame in Unity's order: Start, FixedUpdate (one physics step a frame), Update, coroutines and
// Invoke, LateUpdate, trigger messages, OnGUI, end-of-frame coroutines, destroys, a pending scene
// load, then Time moves on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour m_owner;
			internal string m_name;
			internal float m_time;
		}

		/// <summary>Seconds of unscaled time one frame takes.</summary>
		public const float FrameTime = 1f / 60f;

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> s_toDestroy = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static List<Invocation> s_invokes = new List<Invocation>();
		internal static bool s_buildingAsset;
		internal static string s_pendingLevel;

		static readonly List<string> s_sceneNames = new List<string>();
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> s_prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

		/// <summary>Every Debug line, in order.</summary>
		public static event Action<string> Logged;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>
		/// Ends the running game as quitting does (OnApplicationQuit, then every object destroyed),
		/// forgets every scene, prefab, input and timer, and points persistent data at a_dataPath.
		/// </summary>
		public static void Reset(string a_dataPath)
		{
			foreach (MonoBehaviour mb in Running())
			{
				Send(mb, "OnApplicationQuit");
			}
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.transform.m_parent == null)
				{
					DestroyNow(go);
				}
			}
			s_objects.Clear();
			s_toDestroy.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_sceneNames.Clear();
			s_scenes.Clear();
			s_prefabBuilders.Clear();
			s_prefabs.Clear();
			s_pendingLevel = null;
			QuitRequested = false;
			Application.s_loadedLevelName = string.Empty;
			Application.persistentDataPath = a_dataPath;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Physics.Reset();
		}

		/// <summary>Registers what Application.LoadLevel(a_name) builds.</summary>
		public static void RegisterScene(string a_name, Action a_build)
		{
			if (!s_scenes.ContainsKey(a_name))
			{
				s_sceneNames.Add(a_name);
			}
			s_scenes[a_name] = a_build;
		}

		/// <summary>Registers the prefab that Resources.Load(a_path) returns; it is built on first load.</summary>
		public static void RegisterPrefab(string a_path, Func<GameObject> a_build)
		{
			s_prefabBuilders[a_path] = a_build;
			s_prefabs.Remove(a_path);
		}

		/// <summary>Gives a_animation the clip a_name, a_length seconds long, as a model brings its clips.</summary>
		public static void AddClip(Animation a_animation, string a_name, float a_length)
		{
			a_animation.m_states[a_name] = new AnimationState { length = a_length };
		}

		/// <summary>The clip a_animation plays, or null.</summary>
		public static string PlayingClip(Animation a_animation)
		{
			return a_animation.m_playing;
		}

		internal static Object[] PrefabsIn(string a_folder)
		{
			List<Object> found = new List<Object>();
			foreach (string path in new List<string>(s_prefabBuilders.Keys))
			{
				if (path.StartsWith(a_folder) && path.IndexOf('/', a_folder.Length) < 0)
				{
					found.Add(Prefab(path));
				}
			}
			return found.ToArray();
		}

		internal static GameObject Prefab(string a_path)
		{
			GameObject prefab;
			if (!s_prefabs.TryGetValue(a_path, out prefab))
			{
				Func<GameObject> build;
				if (!s_prefabBuilders.TryGetValue(a_path, out build))
				{
					return null;
				}
				bool wasBuilding = s_buildingAsset;
				s_buildingAsset = true;
				try
				{
					prefab = build();
				}
				finally
				{
					s_buildingAsset = wasBuilding;
				}
				s_prefabs[a_path] = prefab;
			}
			return prefab;
		}

		internal static void Log(string a_line)
		{
			if (Logged != null)
			{
				Logged(a_line);
			}
		}

		//====================== Input and screen =====================

		/// <summary>Clicks the a_index-th button (from 1) drawn with text starting a_text, in the next frame.</summary>
		public static void Click(string a_text, int a_index)
		{
			GUI.Click(a_text, a_index);
		}

		public static void SetKey(KeyCode a_key, bool a_held)
		{
			Input.Set(a_key.ToString(), a_held);
		}

		public static void SetPadButton(int a_pad, int a_button, bool a_held)
		{
			Input.Set(Input.Pad(a_pad, a_button.ToString()), a_held);
		}

		public static void SetPadAxis(int a_pad, string a_axis, float a_value)
		{
			Input.s_axes[Input.Pad(a_pad, a_axis)] = a_value;
		}

		public static void SetJoystickNames(params string[] a_names)
		{
			Input.s_joystickNames = a_names;
		}

		/// <summary>What OnGUI drew in the last frame, in drawing order.</summary>
		public static List<GUI.Drawn> Screen { get { return new List<GUI.Drawn>(GUI.s_drawn); } }

		/// <summary>Runs frames until a_seconds of unscaled time have passed.</summary>
		public static void Run(float a_seconds)
		{
			int frames = (int)Math.Ceiling(a_seconds / FrameTime - 1e-3);
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Step();
			}
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.BeginFrame();

			StartNew();
			SendToStarted("FixedUpdate");
			SendToStarted("Update");
			ResumeCoroutines(false);
			foreach (Invocation invocation in s_invokes.ToArray())
			{
				if (invocation.m_time <= Time.time && s_invokes.Remove(invocation) && invocation.m_owner.gameObject.Live && !invocation.m_owner.m_destroyed)
				{
					Call(invocation.m_owner, invocation.m_name);
				}
			}
			SendToStarted("LateUpdate");
			// What was made this frame has started before it hears of what it touches.
			StartNew();
			Physics.SendTriggers();
			GUI.Reset();
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.m_enabled && mb.gameObject.Live && !mb.m_destroyed)
				{
					// OnGUI runs once a frame in this stub, whereas Unity calls it for each GUI
					// event, at least once for layout and once for repaint.
					Send(mb, "OnGUI");
				}
			}
			ResumeCoroutines(true);
			DestroyDue();
			if (s_pendingLevel != null)
			{
				string level = s_pendingLevel;
				s_pendingLevel = null;
				LoadLevelNow(level);
			}
			Time.EndFrame();
			Input.EndFrame();
		}

		/// <summary>Sends a_message to every live, enabled component that has started.</summary>
		static void SendToStarted(string a_message)
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.m_started && mb.m_enabled && mb.gameObject.Live && !mb.m_destroyed)
				{
					Send(mb, a_message);
				}
			}
		}

		static void StartNew()
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (!mb.m_started && mb.m_enabled && mb.gameObject.Live && !mb.m_destroyed)
				{
					mb.m_started = true;
					Send(mb, "Start");
				}
			}
		}

		/// <summary>The live components, in the order they were made.</summary>
		internal static List<Component> LiveComponents()
		{
			List<Component> all = new List<Component>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.Live)
				{
					foreach (Component c in go.m_components)
					{
						if (!c.m_destroyed)
						{
							all.Add(c);
						}
					}
				}
			}
			return all;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (Component c in LiveComponents())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					all.Add(mb);
				}
			}
			return all;
		}

		//====================== Messages =====================

		static MethodInfo Find(Type a_type, string a_name, int a_argCount)
		{
			string key = a_type.FullName + "." + a_name + "/" + a_argCount;
			MethodInfo method;
			if (!s_methods.TryGetValue(key, out method))
			{
				for (Type t = a_type; t != null && method == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == a_name && m.GetParameters().Length == a_argCount)
						{
							method = m;
							break;
						}
					}
				}
				s_methods[key] = method;
			}
			return method;
		}

		/// <summary>
		/// Calls the named method if the behaviour has one, whatever its access; a method that
		/// returns IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Send(Component a_target, string a_message, params object[] a_args)
		{
			MethodInfo method = Find(a_target.GetType(), a_message, a_args.Length);
			if (method == null)
			{
				return;
			}
			object result = Invoke(method, a_target, a_args);
			if (result is IEnumerator && a_target is MonoBehaviour)
			{
				StartCoroutine((MonoBehaviour)a_target, (IEnumerator)result, null);
			}
		}

		/// <summary>Calls the named method, which must exist, and returns what it returns.</summary>
		internal static object Call(MonoBehaviour a_target, string a_name, params object[] a_args)
		{
			MethodInfo method = Find(a_target.GetType(), a_name, a_args.Length);
			if (method == null)
			{
				// A missing method throws MissingMethodException in this stub; Unity's Invoke with
				// an unknown name logs an error and carries on.
				throw new MissingMethodException(a_target.GetType().Name, a_name);
			}
			return Invoke(method, a_target, a_args);
		}

		static object Invoke(MethodInfo a_method, object a_target, object[] a_args)
		{
			try
			{
				return a_method.Invoke(a_target, a_args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void Wake(Component a_component)
		{
			MonoBehaviour mb = a_component as MonoBehaviour;
			if (mb == null)
			{
				return;
			}
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Send(mb, "Awake");
			}
			if (mb.m_enabled && mb.gameObject.Live && !mb.m_destroyed)
			{
				Send(mb, "OnEnable");
			}
		}

		internal static void Activate(GameObject a_root)
		{
			List<Component> found = new List<Component>();
			a_root.Collect(found, true);
			foreach (Component c in found)
			{
				if (c.gameObject.Live)
				{
					Wake(c);
				}
			}
		}

		internal static void Deactivate(GameObject a_root)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			a_root.Collect(found, true);
			foreach (MonoBehaviour mb in found)
			{
				if (mb.m_awoken && mb.m_enabled)
				{
					Send(mb, "OnDisable");
				}
				foreach (Coroutine c in s_coroutines)
				{
					if (c.m_owner == mb)
					{
						c.m_done = true;
					}
				}
			}
		}

		//====================== Coroutines =====================

		internal static Coroutine StartCoroutine(MonoBehaviour a_owner, IEnumerator a_routine, string a_name)
		{
			Coroutine coroutine = new Coroutine { m_owner = a_owner, m_name = a_name };
			coroutine.m_stack.Push(a_routine);
			s_coroutines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		/// <summary>Runs the coroutine to its next wait.</summary>
		static void Advance(Coroutine a_coroutine)
		{
			a_coroutine.m_atEndOfFrame = false;
			a_coroutine.m_waitFor = null;
			a_coroutine.m_resumeAt = 0f;
			while (!a_coroutine.m_done)
			{
				if (a_coroutine.m_owner.m_destroyed || !a_coroutine.m_owner.gameObject.Live)
				{
					a_coroutine.m_done = true;
					break;
				}
				IEnumerator top = a_coroutine.m_stack.Peek();
				if (!top.MoveNext())
				{
					a_coroutine.m_stack.Pop();
					if (a_coroutine.m_stack.Count == 0)
					{
						a_coroutine.m_done = true;
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					a_coroutine.m_stack.Push((IEnumerator)current);
					continue;
				}
				if (current is WaitForSeconds)
				{
					a_coroutine.m_resumeAt = Time.time + ((WaitForSeconds)current).m_seconds;
				}
				else if (current is WaitForEndOfFrame)
				{
					a_coroutine.m_atEndOfFrame = true;
				}
				else if (current is Coroutine)
				{
					a_coroutine.m_waitFor = (Coroutine)current;
				}
				// Anything else, null included, waits one frame.
				a_coroutine.m_resumeAt = Math.Max(a_coroutine.m_resumeAt, Time.time + 1e-6f);
				break;
			}
			if (a_coroutine.m_done)
			{
				s_coroutines.Remove(a_coroutine);
			}
		}

		static void ResumeCoroutines(bool a_endOfFrame)
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.m_done)
				{
					s_coroutines.Remove(c);
				}
				else if (c.m_atEndOfFrame == a_endOfFrame && (c.m_atEndOfFrame || c.m_resumeAt <= Time.time + 1e-6f)
					&& (c.m_waitFor == null || c.m_waitFor.m_done))
				{
					Advance(c);
				}
			}
		}

		//====================== Destroy and scenes =====================

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> entry in s_toDestroy.ToArray())
			{
				if (entry.Value <= Time.time + 1e-6f)
				{
					s_toDestroy.Remove(entry);
					DestroyNow(entry.Key);
				}
			}
		}

		internal static void DestroyNow(Object a_object)
		{
			if (a_object.m_destroyed)
			{
				return;
			}
			GameObject go = a_object as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.m_children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.m_components.ToArray())
				{
					if (!(c is Transform))
					{
						DestroyNow(c);
					}
				}
				if (go.transform.m_parent != null)
				{
					go.transform.m_parent.m_children.Remove(go.transform);
				}
				go.m_destroyed = true;
				go.transform.m_destroyed = true;
				s_objects.Remove(go);
				return;
			}
			Component component = a_object as Component;
			if (component == null || component is Transform)
			{
				a_object.m_destroyed = true;
				return;
			}
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && mb.m_awoken)
			{
				if (mb.m_enabled && mb.gameObject.Live)
				{
					Send(mb, "OnDisable");
				}
				Send(mb, "OnDestroy");
			}
			component.m_destroyed = true;
			component.gameObject.m_components.Remove(component);
			s_invokes.RemoveAll(i => i.m_owner == component);
		}

		internal static void LoadLevelNow(string a_name)
		{
			Action build;
			if (!s_scenes.TryGetValue(a_name, out build))
			{
				// An unregistered name throws in this stub, whereas Unity's Application.LoadLevel
				// logs an error and keeps the current level.
				throw new ArgumentException("Level '" + a_name + "' is not registered with the engine");
			}
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.transform.m_parent == null && !go.m_keepOnLoad && !go.m_destroyed)
				{
					DestroyNow(go);
				}
			}
			s_toDestroy.RemoveAll(e => e.Key.m_destroyed);
			build();
			Application.s_loadedLevelName = a_name;
			int index = s_sceneNames.IndexOf(a_name);
			foreach (MonoBehaviour mb in Running())
			{
				Send(mb, "OnLevelWasLoaded", index);
			}
		}

		//====================== Instantiate =====================

		internal static Object Clone(Object a_original, KeyValuePair<Vector3, Quaternion>? a_place)
		{
			GameObject source = a_original is Component ? ((Component)a_original).gameObject : a_original as GameObject;
			if (source == null)
			{
				return a_original == null ? null : (Object)a_original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(a_original, null);
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = s_buildingAsset;
			s_buildingAsset = true;
			GameObject copy;
			try
			{
				copy = CopyTree(source, map);
			}
			finally
			{
				s_buildingAsset = wasBuilding;
			}
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map, 0);
				}
			}
			copy.transform.position = a_place.HasValue ? a_place.Value.Key : source.transform.position;
			copy.transform.rotation = a_place.HasValue ? a_place.Value.Value : source.transform.rotation;
			copy.transform.localScale = source.transform.lossyScale;
			if (!wasBuilding)
			{
				MarkLive(copy.transform);
				if (copy.Live)
				{
					Activate(copy);
				}
			}
			return map[a_original];
		}

		static void MarkLive(Transform a_transform)
		{
			a_transform.gameObject.m_asset = false;
			s_objects.Add(a_transform.gameObject);
			foreach (Transform child in a_transform.m_children)
			{
				MarkLive(child);
			}
		}

		static GameObject CopyTree(GameObject a_source, Dictionary<Object, Object> a_map)
		{
			GameObject copy = new GameObject(a_source.name);
			copy.tag = a_source.tag;
			copy.layer = a_source.layer;
			copy.m_activeSelf = a_source.m_activeSelf;
			copy.transform.localPosition = a_source.transform.localPosition;
			copy.transform.localRotation = a_source.transform.localRotation;
			copy.transform.localScale = a_source.transform.localScale;
			a_map[a_source] = copy;
			a_map[a_source.transform] = copy.transform;
			foreach (Component c in a_source.m_components)
			{
				if (!(c is Transform) && !c.m_destroyed)
				{
					Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
					clone.m_gameObject = copy;
					copy.m_components.Add(clone);
					a_map[c] = clone;
				}
			}
			foreach (Transform child in a_source.transform.m_children)
			{
				GameObject childCopy = CopyTree(child.gameObject, a_map);
				childCopy.transform.m_parent = copy.transform;
				copy.transform.m_children.Add(childCopy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Copies what Unity serialises: the game's public fields (values, Unity structs, objects,
		/// arrays and lists of those, [Serializable] classes) and every field of the stand-in's own
		/// components. References into the copied tree point at the copies.
		/// </summary>
		static void CopyFields(object a_source, object a_target, Dictionary<Object, Object> a_map, int a_depth)
		{
			for (Type t = a_source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (engineType || (f.IsPublic && !f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType)))
					{
						f.SetValue(a_target, Convert(f.GetValue(a_source), a_map, a_depth, engineType));
					}
				}
			}
			if (a_source is Behaviour)
			{
				((Behaviour)a_target).m_enabled = ((Behaviour)a_source).m_enabled;
			}
		}

		static bool Serializable(Type a_type)
		{
			if (a_type.IsArray)
			{
				return Serializable(a_type.GetElementType());
			}
			if (a_type.IsGenericType && a_type.GetGenericTypeDefinition() == typeof(List<>))
			{
				return Serializable(a_type.GetGenericArguments()[0]);
			}
			return a_type.IsPrimitive || a_type.IsEnum || a_type == typeof(string) || typeof(Object).IsAssignableFrom(a_type)
				|| (a_type.IsValueType && a_type.Assembly == typeof(Object).Assembly) || a_type.IsSerializable && !a_type.IsGenericType;
		}

		static object Convert(object a_value, Dictionary<Object, Object> a_map, int a_depth, bool a_engineType)
		{
			if (a_value == null)
			{
				return null;
			}
			Object unityObject = a_value as Object;
			if (unityObject != null)
			{
				Object mapped;
				if (a_map.TryGetValue(unityObject, out mapped))
				{
					return mapped;
				}
				return unityObject is Material ? new Material((Material)unityObject) : unityObject;
			}
			Type type = a_value.GetType();
			if (type.IsValueType || a_value is string)
			{
				return a_value;
			}
			if (a_value is Delegate)
			{
				return a_engineType ? a_value : null;
			}
			if (type.IsArray)
			{
				Array source = (Array)a_value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					copy.SetValue(Convert(source.GetValue(i), a_map, a_depth, a_engineType), i);
				}
				return copy;
			}
			if (a_value is IList)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)a_value)
				{
					copy.Add(Convert(item, a_map, a_depth, a_engineType));
				}
				return copy;
			}
			if (a_value is IDictionary)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(type);
				foreach (DictionaryEntry entry in (IDictionary)a_value)
				{
					copy.Add(entry.Key, Convert(entry.Value, a_map, a_depth, a_engineType));
				}
				return copy;
			}
			if (a_depth >= 7)
			{
				return null;
			}
			object serialized = Activator.CreateInstance(type, true);
			CopyFields(a_value, serialized, a_map, a_depth + 1);
			return serialized;
		}
	}
}
