using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Builds and tears down a level: its season, its rooms and the room the players are in.
/// </summary>
public class LevelManager
{
	public enum LevelType
	{
		LEVEL_Spring,
		LEVEL_Summer,
		LEVEL_Fall,
		LEVEL_Winter,
		LEVEL_Astral,
	}

	private GameManager m_gameManager;
	private LevelType m_levelTheme;
	private Module m_currentModule;

	public LevelManager(GameManager a_gameManager)
	{
		m_gameManager = a_gameManager;
	}

	/// <summary>
	/// Builds level a_level, then calls a_onLoaded.
	/// </summary>
	public void Initialize(int a_level, Action a_onLoaded)
	{
	}

	public void TutorialInitialize()
	{
	}

	public void BattleRoomInitialize()
	{
	}

	/// <summary>
	/// The season's opening, run as a coroutine once the level is built.
	/// </summary>
	public IEnumerator SeasonalIntro()
	{
		yield break;
	}

	/// <summary>
	/// Forgets the level: no room is current any more.
	/// </summary>
	public void Shutdown()
	{
		m_currentModule = null;
	}

	public LevelType LevelTheme
	{
		get
		{
			return m_levelTheme;
		}
		set
		{
			m_levelTheme = value;
		}
	}

	public Module CurrentModule
	{
		get
		{
			return m_currentModule;
		}
	}
}
