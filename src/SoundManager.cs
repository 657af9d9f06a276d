using UnityEngine;

/// <summary>
/// Plays the game's music and sounds through AudioSources on one object that lives across
/// scenes. A sound's clip is loaded from Resources/Sounds by the name after its SOUND_ prefix.
/// </summary>
public static class SoundManager
{
	private const string SOUND_PATH = "Sounds/";

	private static GameObject s_speaker;
	private static AudioSource s_bgmSource;
	private static AudioSource s_effectSource;
	private static AudioSource s_menuSource;
	private static bool s_bgmOverrideActive;
	private static bool s_musicPaused;

	/// <summary>
	/// The object the sources sit on, made the first time a sound plays.
	/// </summary>
	private static void MakeSpeaker()
	{
		if (s_speaker == null)
		{
			s_speaker = new GameObject("SoundManager");
			Object.DontDestroyOnLoad(s_speaker);
			s_bgmSource = s_speaker.AddComponent<AudioSource>();
			s_effectSource = s_speaker.AddComponent<AudioSource>();
			s_menuSource = s_speaker.AddComponent<AudioSource>();
		}
	}

	private static AudioClip Clip(SoundType a_type)
	{
		return Resources.Load(SOUND_PATH + a_type.ToString().Substring("SOUND_".Length), typeof(AudioClip)) as AudioClip;
	}

	/// <summary>
	/// Replaces the music with a_type; without a_restart, music of a_type already playing plays on.
	/// </summary>
	public static void PlayBGMAudio(SoundType a_type, bool a_loop, bool a_restart = true)
	{
		MakeSpeaker();
		if (!a_restart && s_bgmSource.isPlaying && s_bgmSource.clip == Clip(a_type))
		{
			return;
		}
		s_bgmSource.clip = Clip(a_type);
		s_bgmSource.loop = a_loop;
		s_bgmSource.Play();
	}

	public static void StopBGMAudio()
	{
		MakeSpeaker();
		s_bgmSource.Stop();
	}

	/// <summary>
	/// The sound a_type on a source of its own, which its caller can loop and stop; the source
	/// goes when the scene does.
	/// </summary>
	public static AudioSource PlayInterruptibleAudioClip(SoundType a_type)
	{
		AudioSource source = new GameObject("Sound " + a_type).AddComponent<AudioSource>();
		source.clip = Clip(a_type);
		source.Play();
		return source;
	}

	public static void PlayOneShotAudioClip(SoundType a_type)
	{
		PlayOneShotAudioClip(a_type, 1.0f);
	}

	/// <summary>
	/// The sound a_type at a_volume of its full volume.
	/// </summary>
	public static void PlayOneShotAudioClip(SoundType a_type, float a_volume)
	{
		MakeSpeaker();
		s_effectSource.PlayOneShot(Clip(a_type), a_volume);
	}

	/// <summary>
	/// Menu sounds have their own source, so they still play while the game's sounds are paused.
	/// </summary>
	public static void PlayOneShotMenuAudio(SoundType a_type)
	{
		MakeSpeaker();
		s_menuSource.PlayOneShot(Clip(a_type), 1.0f);
	}

	/// <summary>
	/// Stops the sounds left playing from the scene before.
	/// </summary>
	public static void ResetAudioSources()
	{
		MakeSpeaker();
		s_effectSource.Stop();
	}

	/// <summary>
	/// Called once a frame by the game manager: the sources are there from the first frame on.
	/// </summary>
	public static void UpdateSound()
	{
		MakeSpeaker();
	}

	public static void PauseAudio()
	{
		MakeSpeaker();
		s_musicPaused = s_bgmSource.isPlaying;
		s_bgmSource.Pause();
	}

	/// <summary>
	/// Resumes the music only if pausing stopped it.
	/// </summary>
	public static void UnpauseAudio()
	{
		MakeSpeaker();
		if (s_musicPaused)
		{
			s_bgmSource.Play();
		}
		s_musicPaused = false;
	}

	/// <summary>
	/// Set while an event's music overrides the level's.
	/// </summary>
	public static bool BGMOverrideActive
	{
		get
		{
			return s_bgmOverrideActive;
		}
		set
		{
			s_bgmOverrideActive = value;
		}
	}
}
