using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sound effects by name through the AudioSource on the "SoundsFX" object. Each
/// scene has its own "SoundsFX" object, so Instance is the current scene's one.
/// </summary>
public class SoundsFX : MonoBehaviour
{
	static SoundsFX instance;

	public static SoundsFX Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<SoundsFX>();
			return instance;
		}
	}

	AudioSource source;
	Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	void Awake ()
	{
		instance = this;
		source = GetComponent<AudioSource>();
	}

	// Silent unless the "SoundsOn" setting is 1; the clip is the one named after the sound.
	public void Play (string soundName)
	{
		if (PlayerPrefs.GetInt("SoundsOn") != 1)
			return;
		if (source == null)
			source = GetComponent<AudioSource>();

		AudioClip clip;
		if (!clips.TryGetValue(soundName, out clip))
		{
			clip = AudioClip.Create(soundName, 4410, 1, 44100, false);
			clips[soundName] = clip;
		}
		source.clip = clip;
		source.Play();
	}
}
