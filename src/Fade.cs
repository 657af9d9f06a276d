using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen to black and back with a full-screen texture drawn over the view, optionally
/// over the GUI too, and calls back when a fade has finished.
/// </summary>
public class Fade : MonoBehaviour
{
	private Texture2D m_fadeTexture;
	private float m_alphaLevel;
	private bool m_overGUI;

	void Awake()
	{
		m_fadeTexture = new Texture2D();
		m_fadeTexture.name = "Fade";
	}

	/// <summary>
	/// What the screen fades to, black until another is set.
	/// </summary>
	public void SetFadeTexture(Texture2D a_texture)
	{
		m_fadeTexture = a_texture;
	}

	/// <summary>
	/// From the current darkness to clear over a_time seconds, after a_delay seconds.
	/// </summary>
	public void FadeIn(float a_time, Action a_callback = null, float a_delay = 0.0f, bool a_overGUI = false)
	{
		StopAllCoroutines();
		StartCoroutine(FadeTo(0.0f, a_time, a_callback, a_delay, a_overGUI));
	}

	/// <summary>
	/// From the current darkness to black over a_time seconds, after a_delay seconds.
	/// </summary>
	public void FadeOut(float a_time, Action a_callback = null, float a_delay = 0.0f, bool a_overGUI = false)
	{
		StopAllCoroutines();
		StartCoroutine(FadeTo(1.0f, a_time, a_callback, a_delay, a_overGUI));
	}

	private IEnumerator FadeTo(float a_alpha, float a_time, Action a_callback, float a_delay, bool a_overGUI)
	{
		m_overGUI = a_overGUI;
		if (a_delay > 0.0f)
		{
			yield return new WaitForSeconds(a_delay);
		}

		float start = m_alphaLevel;
		float timer = 0.0f;
		while (timer < a_time)
		{
			timer += Time.deltaTime;
			m_alphaLevel = Mathf.Lerp(start, a_alpha, timer / a_time);
			yield return null;
		}
		m_alphaLevel = a_alpha;

		if (a_callback != null)
		{
			a_callback();
		}
	}

	void OnGUI()
	{
		if (m_alphaLevel > 0.0f)
		{
			GUI.depth = m_overGUI ? -1000 : 1000;
			GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), m_fadeTexture, ScaleMode.StretchToFill);
		}
	}

	/// <summary>
	/// How dark the screen is, from 0 (clear) to 1 (black).
	/// </summary>
	public float AlphaLevel
	{
		get
		{
			return m_alphaLevel;
		}
		set
		{
			m_alphaLevel = value;
		}
	}
}
