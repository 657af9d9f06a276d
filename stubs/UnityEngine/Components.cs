// Stand-in for the Unity engine's built-in components and assets: Camera (orthographic maths),
// Animation, Renderer, Material, textures, MovieTexture, GUITexture, ParticleSystem, AudioSource
// and Gizmos. They keep the state set on them and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>A movie with no frames: its duration is 0, so playing ends at once.</summary>
	public class MovieTexture : Texture
	{
		public float duration;
		bool m_playing;
		float m_startedAt;

		public bool isPlaying { get { return m_playing && Time.realtimeSinceStartup - m_startedAt < duration; } }
		public void Play() { m_playing = true; m_startedAt = Time.realtimeSinceStartup; }
		public void Stop() { m_playing = false; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();

		public Material()
		{
		}

		public Material(Material a_source)
		{
			name = a_source.name;
			m_colors = new Dictionary<string, Color>(a_source.m_colors);
			m_floats = new Dictionary<string, float>(a_source.m_floats);
			m_textures = new Dictionary<string, Texture>(a_source.m_textures);
		}

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public void SetColor(string a_property, Color a_value) { m_colors[a_property] = a_value; }
		public Color GetColor(string a_property) { Color value; return m_colors.TryGetValue(a_property, out value) ? value : new Color(0f, 0f, 0f, 0f); }
		public void SetFloat(string a_property, float a_value) { m_floats[a_property] = a_value; }
		public float GetFloat(string a_property) { float value; return m_floats.TryGetValue(a_property, out value) ? value : 0f; }
		public void SetTexture(string a_property, Texture a_value) { m_textures[a_property] = a_value; }
		public Texture GetTexture(string a_property) { Texture value; return m_textures.TryGetValue(a_property, out value) ? value : null; }

		/// <summary>Whether the shader has the property: here, whether it was ever given a value.</summary>
		public bool HasProperty(string a_property)
		{
			return m_colors.ContainsKey(a_property) || m_floats.ContainsKey(a_property) || m_textures.ContainsKey(a_property);
		}
	}

	public class Renderer : Component
	{
		Material m_material = new Material();
		public bool enabled = true;

		public Material material { get { return m_material; } set { m_material = value; } }
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public bool isOrthoGraphic = true;
		public float orthographicSize = 5f;

		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>Screen pixels (origin bottom left) and a depth to a world point, orthographically.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 a_screen)
		{
			Vector3 local = new Vector3((a_screen.x / Screen.width * 2f - 1f) * HalfWidth, (a_screen.y / Screen.height * 2f - 1f) * orthographicSize, a_screen.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>A world point to 0..1 across the view, with its depth, orthographically.</summary>
		public Vector3 WorldToViewportPoint(Vector3 a_world)
		{
			Vector3 local = transform.rotation.Inverse() * (a_world - transform.position);
			return new Vector3(local.x / HalfWidth * 0.5f + 0.5f, local.y / orthographicSize * 0.5f + 0.5f, local.z);
		}
	}

	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference a_reference) { return !ReferenceEquals(a_reference, null); }
	}

	public class AnimationState : TrackedReference
	{
		public float length;
		public float speed = 1f;
	}

	/// <summary>Keeps which clip plays and which are queued; the clips are the host's.</summary>
	public class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		readonly List<string> m_queue = new List<string>();
		public string clip = string.Empty;
		internal string m_playing;

		/// <summary>The named clip's state; null where this animation has no such clip.</summary>
		public AnimationState this[string a_name]
		{
			get { AnimationState state; return m_states.TryGetValue(a_name, out state) ? state : null; }
		}

		public bool Play() { return Play(clip); }

		public bool Play(string a_name)
		{
			m_queue.Clear();
			m_playing = a_name;
			return m_states.ContainsKey(a_name);
		}

		public void CrossFade(string a_name) { Play(a_name); }
		public void CrossFade(string a_name, float a_fadeLength) { Play(a_name); }
		public void PlayQueued(string a_name) { m_queue.Add(a_name); }
		public void CrossFadeQueued(string a_name) { m_queue.Add(a_name); }
		public void CrossFadeQueued(string a_name, float a_fadeLength) { m_queue.Add(a_name); }

		public void Stop()
		{
			m_queue.Clear();
			m_playing = null;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class ParticleSystem : Component
	{
		public bool loop = true;
		public float startRotation;
		public float duration = 1f;
		public float startLifetime = 1f;
		public bool enableEmission = true;
		bool m_playing;

		public void Play() { m_playing = true; }
		public void Stop(bool a_withChildren)
		{
			m_playing = false;
			if (a_withChildren)
			{
				foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
				{
					child.m_playing = false;
				}
			}
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Keeps the clip, volume and whether it plays; makes no sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool m_playing;
		bool m_paused;

		public bool isPlaying { get { return m_playing && !m_paused; } }
		public void Play() { m_playing = clip != null; m_paused = false; }
		public void Stop() { m_playing = false; m_paused = false; }
		public void Pause() { m_paused = true; }
		public void PlayOneShot(AudioClip a_clip, float a_volume) { }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawSphere(Vector3 a_center, float a_radius) { }
		public static void DrawCube(Vector3 a_center, Vector3 a_size) { }
	}
}
