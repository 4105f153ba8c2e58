// Stand-in for UnityEngine audio: AudioSource plays a clip on the simulated clock (nothing is heard), AudioClip, AudioListener.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		// A blank clip lasts one second unless set otherwise.
		public float length { get; set; } = 1f;
		public int frequency { get; set; } = 44100;
		public int channels { get; set; } = 1;
		public int samples { get { return (int)(length * frequency); } }
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip ();
			c.name = name; c.channels = channels; c.frequency = frequency; c.length = (float)lengthSamples / frequency;
			return c;
		}
	}

	public partial class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	// Playing lasts the clip's length (forever when looping); no clip, no sound (as Unity).
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public int priority { get; set; } = 128;
		[NonSerialized] double startedAt = -1;
		[NonSerialized] AudioClip playing;
		// Stand-in extra: clips started on this source (Play / PlayOneShot), oldest first.
		[NonSerialized] public List<AudioClip> Played = new List<AudioClip> ();

		public bool isPlaying
		{
			get
			{
				if (startedAt < 0 || playing == null) return false;
				if (loop) return true;
				return Time.unscaledTimeD - startedAt < playing.length / Math.Max (0.01f, Math.Abs (pitch));
			}
		}
		public float time
		{
			get { return startedAt < 0 || playing == null ? 0f : (float)((Time.unscaledTimeD - startedAt) % Math.Max (0.001f, playing.length)); }
			set { if (startedAt >= 0) startedAt = Time.unscaledTimeD - value; }
		}
		public void Play ()
		{
			if (clip == null) return;
			playing = clip;
			startedAt = Time.unscaledTimeD;
			Played.Add (clip);
		}
		public void Play (ulong delay) { Play (); }
		public void PlayDelayed (float delay) { Play (); if (startedAt >= 0) startedAt += delay; }
		public void PlayOneShot (AudioClip clip) { PlayOneShot (clip, 1f); }
		public void PlayOneShot (AudioClip clip, float volumeScale) { if (clip != null) Played.Add (clip); }
		public void Stop () { startedAt = -1; playing = null; }
		public void Pause () { Stop (); }
		public void UnPause () { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { }
	}

	public partial class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		// Stand-in extra: the last state asked for by Play, and triggers set, oldest first.
		[NonSerialized] public string State = "";
		[NonSerialized] public List<string> Triggers = new List<string> ();
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }

		public void SetTrigger (string name) { parameters[name] = true; Triggers.Add (name); }
		public void ResetTrigger (string name) { parameters.Remove (name); }
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && v is bool && (bool)v; }
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public int GetInteger (string name) { object v; return parameters.TryGetValue (name, out v) && v is int ? (int)v : 0; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public float GetFloat (string name) { object v; return parameters.TryGetValue (name, out v) && v is float ? (float)v : 0f; }
		public void Play (string stateName) { State = stateName; }
		public void Play (string stateName, int layer) { State = stateName; }
		public void Play (string stateName, int layer, float normalizedTime) { State = stateName; }
		public void Rebind () { parameters.Clear (); }
	}
}
