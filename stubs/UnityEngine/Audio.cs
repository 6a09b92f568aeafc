// Engine stand-in: audio clips and sources that keep what is set and played (no sound is made).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public AudioClip(string name) : this(name, 0) { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		// Every clip started on this source, in order.
		public List<AudioClip> played { get; } = new List<AudioClip>();

		public void Play() { isPlaying = clip != null; if (isPlaying) played.Add(clip); }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; }
	}
}
