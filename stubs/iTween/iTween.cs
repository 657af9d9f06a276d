// Stand-in for the iTween plugin: MoveTo and RotateTo as the game calls them, with Hash's
// name/value pairs ("position", "rotation", "time", "easetype", "islocal"). A tween is a component
// on the moved object that eases it from where it was to the target over the time, in scaled time;
// a new tween of the same kind replaces the one running.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutQuad,
		easeOutCubic,
	}

	string m_kind;
	bool m_local;
	Vector3 m_fromPosition;
	Vector3 m_toPosition;
	Quaternion m_fromRotation;
	Quaternion m_toRotation;
	float m_time;
	float m_elapsed;
	EaseType m_ease;

	public static Hashtable Hash(params object[] a_args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < a_args.Length; i += 2)
		{
			table[a_args[i]] = a_args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject a_target, Hashtable a_args)
	{
		Start(a_target, a_args, "move");
	}

	public static void RotateTo(GameObject a_target, Hashtable a_args)
	{
		Start(a_target, a_args, "rotate");
	}

	static void Start(GameObject a_target, Hashtable a_args, string a_kind)
	{
		foreach (iTween running in a_target.GetComponents<iTween>())
		{
			if (running.m_kind == a_kind)
			{
				Destroy(running);
			}
		}
		iTween tween = a_target.AddComponent<iTween>();
		tween.m_kind = a_kind;
		tween.m_local = a_args.ContainsKey("islocal") && (bool)a_args["islocal"];
		tween.m_time = a_args.ContainsKey("time") ? System.Convert.ToSingle(a_args["time"]) : 1f;
		tween.m_ease = a_args.ContainsKey("easetype") ? (EaseType)a_args["easetype"] : EaseType.easeOutCubic;
		Transform t = a_target.transform;
		tween.m_fromPosition = tween.m_local ? t.localPosition : t.position;
		tween.m_toPosition = a_args.ContainsKey("position") ? (Vector3)a_args["position"] : tween.m_fromPosition;
		tween.m_fromRotation = tween.m_local ? t.localRotation : t.rotation;
		tween.m_toRotation = a_args.ContainsKey("rotation") ? Quaternion.Euler((Vector3)a_args["rotation"]) : tween.m_fromRotation;
	}

	float Ease(float a_t)
	{
		switch (m_ease)
		{
			case EaseType.easeInOutQuad:
				return a_t < 0.5f ? 2f * a_t * a_t : 1f - 2f * (1f - a_t) * (1f - a_t);
			case EaseType.easeOutCubic:
				return 1f - (1f - a_t) * (1f - a_t) * (1f - a_t);
			default:
				return a_t;
		}
	}

	void Update()
	{
		m_elapsed += Time.deltaTime;
		float t = m_time > 0f ? Mathf.Clamp01(m_elapsed / m_time) : 1f;
		float eased = Ease(t);
		if (m_kind == "move")
		{
			Vector3 position = m_fromPosition + (m_toPosition - m_fromPosition) * eased;
			if (m_local)
			{
				transform.localPosition = position;
			}
			else
			{
				transform.position = position;
			}
		}
		else
		{
			Quaternion rotation = Quaternion.Euler(Vector3.Lerp(m_fromRotation.eulerAngles, m_toRotation.eulerAngles, eased));
			if (m_local)
			{
				transform.localRotation = rotation;
			}
			else
			{
				transform.rotation = rotation;
			}
		}
		if (t >= 1f)
		{
			Destroy(this);
		}
	}
}
