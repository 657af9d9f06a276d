using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The "Capture" scene the trailers were shot in, played directly: the camera rigs, each with its
/// own camera as a child, and the animation previews, each on the object it drives, with only the
/// clips, children and values their scripts read.
/// </summary>
public static partial class Scenes
{
	/// <summary>Registers the capture scene, which only the host's start loads.</summary>
	static void RegisterCapture()
	{
		Engine.RegisterScene("Capture", BuildCapture);
	}

	/// <summary>
	/// The main camera, the rigs in a row above the previews and the previews 20 apart. The grunts'
	/// group stands at the origin, as their script builds its end points from world positions and
	/// moves them locally.
	/// </summary>
	static void BuildCapture()
	{
		MainCamera(new Vector3(0f, 10f, -30f));

		Clips(Rig("CameraPan", 0, 26.8f), "idle", "poseMemnon", "run").gameObject.AddComponent<CameraPan>();
		Rig("CameraZoomOverTime", 1, 3.5f).AddComponent<CameraZoomOverTime>();
		Rig("CameraZoomOverTimeGilgamesh", 2, 3.5f).AddComponent<CameraZoomOverTimeGilgamesh>();
		Rig("CameraZoomOverTimeMemnon", 3, 3.5f).AddComponent<CameraZoomOverTimeMemnon>();
		Rig("CameraZoomStationary", 4, 2f).AddComponent<CameraZoomStationary>();
		Rig("CameraLaunchTrailerOutro", 5, 14.2f).AddComponent<CameraLaunchTrailerOutro>();
		Rig("LaunchTrailerCameraScript", 6, 13f).AddComponent<LaunchTrailerCameraScript>();

		GameObject grunts = Preview("EnemyAnimationsGrunts", 0);
		for (int i = 0; i < 3; i++)
		{
			Clips(Child(grunts, "Grunt" + i, new Vector3(3f * i, 0f, 0f)), "run");
		}
		grunts.AddComponent<EnemyAnimationsGrunts>();
		GameObject enemies = Preview("EnemyAnimations", 1);
		Clips(Child(enemies, "Grunt", new Vector3(-3f, 0f, 0f)), "walk", "run");
		Clips(Child(enemies, "Fly", new Vector3(3f, 2f, 0f)), "run");
		enemies.AddComponent<EnemyAnimations>();
		Preview("GruntWalkScreen", 2).AddComponent<GruntWalkScreen>();
		GameObject humbaba = Preview("HumbabaSmashAnim", 3);
		Clips(humbaba, "smash").clip = "smash";
		humbaba.AddComponent<HumbabaSmashAnim>();
		Preview("WormBodyMove", 4).AddComponent<WormBodyMove>();
		GameObject worm = Preview("WormHalfSpeedAnim", 5);
		Clips(worm, "killGil");
		worm.AddComponent<WormHalfSpeedAnim>();
		GameObject grunt = Preview("GruntPoint", 6);
		Clips(grunt, "idle", "swing");
		grunt.AddComponent<GruntPoint>();
		GameObject king = Preview("KingGruntPoint", 7);
		Clips(king, "flourish", "dance");
		king.AddComponent<KingGruntPoint>();
		GameObject pillar = Preview("FirePillarIgnite", 8);
		GameObject plane = Child(pillar, "Plane", Vector3.zero);
		plane.AddComponent<Renderer>();
		pillar.AddComponent<FirePillarIgnite>()._plane = plane;
		SpellSpin spin = Preview("SpellSpin", 9).AddComponent<SpellSpin>();
		// A speed between 866 and 868 is the script's sign for a random one, from 800 to 1300.
		spin.m_RotateOnX = true;
		spin.m_SpeedX = 867f;
	}

	/// <summary>A camera rig, the a_index-th of the row, its orthographic camera a_size high.</summary>
	static GameObject Rig(string a_name, int a_index, float a_size)
	{
		GameObject rig = new GameObject(a_name);
		rig.transform.position = new Vector3(40f * a_index, 60f, -69f);
		Child(rig, "Camera", Vector3.zero).AddComponent<Camera>().orthographicSize = a_size;
		return rig;
	}

	/// <summary>A preview's object, the a_index-th of the row.</summary>
	static GameObject Preview(string a_name, int a_index)
	{
		GameObject preview = new GameObject(a_name);
		preview.transform.position = new Vector3(20f * a_index, 0f, 0f);
		return preview;
	}

	/// <summary>An animation on a_object holding the clips named, a second each.</summary>
	static Animation Clips(GameObject a_object, params string[] a_clips)
	{
		Animation animation = a_object.AddComponent<Animation>();
		foreach (string clip in a_clips)
		{
			Engine.AddClip(animation, clip, 1f);
		}
		return animation;
	}

	/// <summary>
	/// What the capture scene shows: each rig and preview with its place, a rig's camera size, the
	/// grunts' places, and what has no place: the smash's speed, the spell's turn, the pillar's plane,
	/// the clip each model plays.
	/// </summary>
	static List<string> LookCapture()
	{
		List<string> lines = new List<string>();
		foreach (Object found in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MonoBehaviour script = (MonoBehaviour)found;
			if (script.name != script.GetType().Name || script is GameManager || script is GUIManager || script is Steamworks)
			{
				continue;
			}
			string line = "  " + script.name + " at " + Place(script.transform);
			Camera lens = script.GetComponentInChildren<Camera>();
			if (lens != null)
			{
				line += string.Format(System.Globalization.CultureInfo.InvariantCulture, ", size {0:0.0}", lens.orthographicSize);
			}
			if (script is EnemyAnimationsGrunts)
			{
				foreach (Transform grunt in script.transform)
				{
					line += ", " + grunt.name + " at " + Place(grunt);
				}
			}
			if (script is HumbabaSmashAnim)
			{
				line += ", smash speed " + script.animation["smash"].speed;
			}
			if (script is SpellSpin)
			{
				line += string.Format(System.Globalization.CultureInfo.InvariantCulture, ", turned {0:0}", script.transform.eulerAngles.x);
			}
			if (script is FirePillarIgnite)
			{
				line += ((FirePillarIgnite)script)._plane != null ? ", plane in place" : ", ignited";
			}
			foreach (Animation model in script.GetComponentsInChildren<Animation>())
			{
				if (Engine.PlayingClip(model) != null)
				{
					line += ", " + (model.gameObject == script.gameObject ? string.Empty : model.name + " ") + "plays " + Engine.PlayingClip(model);
				}
			}
			lines.Add(line);
		}
		return lines;
	}

	static string Place(Transform a_transform)
	{
		Vector3 place = a_transform.position;
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", place.x, place.y, place.z);
	}
}
