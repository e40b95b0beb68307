/*
 * Plays game audio through one background-music AudioSource on this object and a growing pool of
 * effect AudioSources on the player object. Clips come through GetClip, which reads the cache that
 * AddLoadClip fills. On a miss it asks AssetsManager to force-load the clip, then reads the cache
 * again. Effects are throttled per Sound by the last start time kept in dicSoundGetTimeAndPitch.
 * Both kinds of playback return early while their switch in the saved GameData is off, and
 * SetMusicState writes and saves those switches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Linq;

public class AudioManager : SingletonOnAwake<AudioManager>
{
	/// <summary>
	/// Builds the path from the enum member's name; for example, a Sound named MainBackground1
	/// gives "NewSound/MainBackground1".
	/// </summary>
	public static string GetClipPathBySoundType(Sound kSound)
	{
		return "NewSound/" + kSound.ToString();
	}

	/// <summary>
	/// Stays null until the first AddLoadClip call, so every reader checks it for null first.
	/// </summary>
	public Dictionary<Sound, AudioClip> dicSound;
	private List<string> loadedSoundPath;
	AudioSource BGMusicSource;

	/// <summary>
	/// For each Sound, x holds the Time.time of its last effect start and y the pitch used;
	/// PlayGameEffectsMusic reads x to drop rapid repeats.
	/// </summary>
	public Dictionary<Sound, Vector2> dicSoundGetTimeAndPitch = new Dictionary<Sound, Vector2>();

	/// <summary>
	/// Idle entries are reused and entries are never removed, so the pool only grows to the largest
	/// number of effects playing at once.
	/// </summary>
	private List<AudioSourceContainer> gameEffectSourceList = new List<AudioSourceContainer>();

	/// <summary>
	/// Sound.Max means no background track; resetting to it lets PlayBackgroundMusic start the same
	/// track again.
	/// </summary>
	private Sound currentPlayingBGMusic = Sound.Max;

	public bool IsAudioClipLoaded(Sound kSound)
	{
		return (dicSound != null && dicSound.ContainsKey(kSound));
	}

	public void AddLoadClip(Sound kSound, AudioClip ac)
	{
		if (dicSound == null)
		{
			dicSound = new Dictionary<Sound, AudioClip>();
		}

		// The first clip stored for a Sound wins; a later clip for the same key is ignored but
		// still logged.
		if (!dicSound.ContainsKey(kSound))
		{
			dicSound.Add(kSound, ac);
		}

		DebugController.Log(DebugType.Resources, "Load Sound : " + kSound.ToString(), this);
	}

	public AudioClip GetClip(Sound kSound)
	{
		AudioClip ac = null;

		if (dicSound != null)
		{
			dicSound.TryGetValue(kSound, out ac);
		}

		if (ac == null)
		{
			// The second lookup finds the clip only if the forced load has added it to dicSound;
			// otherwise null is returned.
			AssetsManager.Instance.ForceLoadAudioClip(kSound);

			if (dicSound != null)
			{
				dicSound.TryGetValue(kSound, out ac);
			}
		}

		return ac;
	}

	public void OnStartGame()
	{
		// Integer Range excludes its upper bound, so it yields 0 or 1 and each main track has even
		// odds; the track doesn't loop, so CheckBackground can move on when it ends.
		Sound sound = UnityEngine.Random.Range(0, 2) == 1 ? Sound.MainBackground1 : Sound.MainBackground2;
		PlayBackgroundMusic(sound, false, 0.4f, 1f);
	}

	public void CheckBackground()
	{
		// Runs only once the background source is missing or has stopped: a finished in-game
		// normal track is followed by a random highlight track, and anything else restarts a
		// random main track.
		if (BGMusicSource == null || BGMusicSource.isPlaying == false)
		{
			if (currentPlayingBGMusic == Sound.InGameNormal1 || currentPlayingBGMusic == Sound.InGameNormal2)
			{
				Sound sound = UnityEngine.Random.Range(0, 2) == 1 ? Sound.InGameHighlight1 : Sound.InGameHighlight2;
				PlayBackgroundMusic(sound, false, 0.4f, 1f);
			}
			else
			{
				OnStartGame();
			}
		}
	}

	public void PlayBackgroundMusic(Sound sound, bool isLoop = true, float volume = 0.25f, float pitch = 1f)
	{
		if (!GDM.getSaveAbleData<GameData>().isOpenBackgroundMusic)
		{
			return;
		}

		// Asking for the track recorded as current does nothing, even when its source has already
		// finished.
		if (sound == currentPlayingBGMusic)
		{
			return;
		}

		BGMusicSource = NGUIUtils.GetOrAddComponent<UnityEngine.AudioSource>(this.gameObject);

		BGMusicSource.Stop();
		AudioClip ac = GetClip(sound);
		if (ac != null)
		{
			BGMusicSource.clip = ac;
			BGMusicSource.loop = isLoop;
			BGMusicSource.volume = volume;
			BGMusicSource.pitch = pitch;
			BGMusicSource.Play();

			// Current track only changes when a clip was found, so a failed load keeps the
			// previous value.
			currentPlayingBGMusic = sound;
		}
	}

	public bool IsPlaying(Sound sound)
	{
        for (int i = 0; i < gameEffectSourceList.Count; i++)
		{
			AudioSourceContainer asc = gameEffectSourceList[i];

			if (asc.m_kAudioSource.isPlaying)
			{
                // Maps the playing clip's name back to a Sound, which relies on clip names
                // matching enum member names, as GetClipPathBySoundType assumes.
                var temp = (int)Enum.Parse(typeof(Sound), asc.m_kAudioSource.clip.name);
                var temp1 = (Sound)temp;
				if (temp1 == sound)
				{
                    return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// A second start of the same Sound within this many seconds of the last start is dropped.
	/// </summary>
	private const float MIN_PLAY_EFFECT_SOUND_INTERVAL_TIME = 0.05f;
	
	private IEnumerator WaitForTimeToPlayMusic(float waitSeconds, Sound sound, bool isLoop, float volume, SoundType type = SoundType.GameEffectsMusic)
	{
		if (waitSeconds < 0f)
		{
			yield return null;
		}

		yield return new WaitForSeconds(waitSeconds);

		if (type == SoundType.GameEffectsMusic)
		{
			PlayGameEffectsMusic(sound, isLoop, volume);
		}
		else
		{
			PlayBackgroundMusic(sound, isLoop, volume);
		}

		yield return null;
	}

	public void PlayGameMusicAfterTime(float waitSeconds, Sound sound, bool isLoop = false, float volume = 1.5f, SoundType type = SoundType.GameEffectsMusic)
	{
		// The coroutine waits, then routes to effect or background playback; the background path
		// uses its default pitch.
		StartCoroutine(WaitForTimeToPlayMusic(waitSeconds, sound, isLoop, volume, type));
	}

	public void PlayGameEffectsMusic(Sound sound, bool isLoop = false, float volume = 1.5f, float pitch = 1f, 
									bool isCloseMutexSound = false, List<Sound> mutexSoundList = null , AudioRolloffMode rolloffMode = AudioRolloffMode.Linear)
	{
		if (!GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic)
		{
			return;
		}

		Vector2 timeAndPitch;
		// Example: last start at 10.00 and a request at 10.04 give an interval of 0.04, which is
		// not above 0.05, so nothing plays.
		if (dicSoundGetTimeAndPitch.TryGetValue(sound, out timeAndPitch))
		{
			float playTime = Time.time;
			float lastPlayTime = timeAndPitch.x;
			float interval = playTime - lastPlayTime;
			if (interval <= MIN_PLAY_EFFECT_SOUND_INTERVAL_TIME)
			{
				return;
			}
		}

		AudioSourceContainer asc = new AudioSourceContainer();

		int idx;
		// The scan remembers an idle source for reuse, and the last idle one found wins. A playing
		// source whose Sound is in mutexSoundList is stopped when isCloseMutexSound is set;
		// otherwise the whole request is dropped.
		for (idx = 0; idx < gameEffectSourceList.Count; idx++)
		{
			AudioSourceContainer asContainer = gameEffectSourceList[idx];
			if (!asContainer.m_kAudioSource.isPlaying)
			{
				asc = asContainer;
			}
			else
			{
				if (mutexSoundList == null || mutexSoundList.Count <= 0)
				{
					continue;
				}

				Sound curSound = asContainer.m_kSound;
				if (mutexSoundList.Contains(curSound))
				{
					if (isCloseMutexSound)
					{
						asContainer.m_kAudioSource.Stop();
					}
					else
					{
						//不播放此音效
						return;
					}
				}
			}
		}

		// A new container with no source means no idle one existed, so a source is added on the
		// player object and kept in the pool.
		if (asc.m_kAudioSource == null)
		{
			AudioSource source = PlayerController.Instance.gameObject.AddComponent<AudioSource>();
			asc.m_kAudioSource = source;
			gameEffectSourceList.Add(asc);
		}

		AudioClip ac = GetClip(sound);
		if (ac != null)
		{
			asc.m_kAudioSource.clip = ac;
			asc.m_kAudioSource.loop = isLoop;
			asc.m_kAudioSource.rolloffMode = rolloffMode;
			asc.m_kSound = sound;
			asc.m_kAudioSource.volume = volume;
			asc.m_kAudioSource.playOnAwake = false;

			// A zero vector means TryGetValue found no entry, so Add is used; otherwise the
			// indexer overwrites the stored time and pitch.
			if (timeAndPitch == default(Vector2))
			{
				timeAndPitch.x = Time.time;
				timeAndPitch.y = pitch;
				asc.m_kAudioSource.pitch = pitch;
				dicSoundGetTimeAndPitch.Add(sound, timeAndPitch);
			}
			else
			{
				timeAndPitch.x = Time.time;
				timeAndPitch.y = pitch;
				asc.m_kAudioSource.pitch = pitch;
				dicSoundGetTimeAndPitch[sound] = timeAndPitch;
			}

			asc.m_kAudioSource.Play();
		}
	}

	/// <summary>
	/// For effects, Sound.Max stops every pooled source, while a specific sound stops only the
	/// first playing source whose clip matches.
	/// </summary>
	public void StopMusic(Sound sound = Sound.Max, SoundType type = SoundType.GameEffectsMusic)
	{
		if (type == SoundType.BackgroundMusic)
		{
			if (BGMusicSource == null)
			{
				BGMusicSource = this.gameObject.AddComponent<AudioSource>();
			}
			BGMusicSource.Stop();
			// Reset so that the next PlayBackgroundMusic call is not skipped as a repeat of the
			// stopped track.
			currentPlayingBGMusic = Sound.Max;
		}
		else if (type == SoundType.GameEffectsMusic)
		{
			if (sound == Sound.Max)
			{
				for (int i = 0; i < gameEffectSourceList.Count; i++)
				{
					AudioSourceContainer asc = gameEffectSourceList[i];
					asc.m_kAudioSource.Stop();
				}

				return;
			}

			AudioClip targetClip = GetClip(sound);
			if (targetClip != null)
			{
				if (gameEffectSourceList != null && gameEffectSourceList.Count > 0)
				{
					for (int i = 0; i < gameEffectSourceList.Count; i++)
					{
						AudioSourceContainer asc = gameEffectSourceList[i];
						if (asc.m_kAudioSource.isPlaying && asc.m_kAudioSource != null && asc.m_kAudioSource.clip == targetClip)
						{
							asc.m_kAudioSource.Stop();
							return;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turning a type off stops all of its sounds first, and turning background music on starts
	/// Bg_Main. The switch is saved on every call.
	/// </summary>
	public void SetMusicState(SoundType type, bool isOpen)
	{
		if (!isOpen)
		{
			StopMusic(Sound.Max, type);
		}

		if (type == SoundType.BackgroundMusic)
		{
			GDM.getSaveAbleData<GameData>().isOpenBackgroundMusic = isOpen;

			if (isOpen == true)
			{
				PlayBackgroundMusic(Sound.Bg_Main);
			}
		}
		else if (type == SoundType.GameEffectsMusic)
		{
			GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic = isOpen;
		}

        GDM.getSaveAbleData<GameData>().Save();
    }

	/// <summary>
	/// Only the mute flags change and sources keep playing; sources the pool adds later start
	/// unmuted.
	/// </summary>
	public void Mute(bool isMute)
	{
		if (BGMusicSource != null)
		{
			BGMusicSource.mute = isMute;
		}

		if (gameEffectSourceList != null && gameEffectSourceList.Count > 0)
		{
			for (int i = 0; i < gameEffectSourceList.Count; i++)
			{
				AudioSourceContainer asc = gameEffectSourceList[i];
				if (asc.m_kAudioSource != null)
				{
					asc.m_kAudioSource.mute = isMute;
				}
			}
		}
	}
}

public class AudioSourceContainer
{
	public AudioSource m_kAudioSource;
	public Sound m_kSound;
}
