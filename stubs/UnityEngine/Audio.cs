// Stand-in for UnityEngine audio: AudioSource plays a clip on the simulated clock (nothing is heard), AudioClip; Animator.
using System;

namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip ();
			c.name = name;
			c.length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return c;
		}
	}

	// Playing lasts the clip's length (forever when looping); no clip, no sound (as Unity).
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		[NonSerialized] double startedAt = -1;
		[NonSerialized] AudioClip playing;

		public bool isPlaying
		{
			get
			{
				if (startedAt < 0 || playing == null) return false;
				return loop || Time.timeD - startedAt < playing.length;
			}
		}
		public void Play ()
		{
			if (clip == null) return;
			playing = clip;
			startedAt = Time.timeD;
		}
		public void Stop () { startedAt = -1; playing = null; }
	}

	public partial class Animator : Behaviour
	{
		[NonSerialized] internal string lastTrigger;
		public void SetTrigger (string name) { lastTrigger = name; }
	}
}
