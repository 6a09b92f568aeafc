using System.Collections.Generic;
using UnityEngine;

namespace Controller
{
	/// <summary>
	/// Plays sounds by resource name under soundPath, each on its own AudioSource with a fade in and
	/// out; one BGM at a time. count is how many times to play, -1 for ever. BGM volume follows
	/// ConfigCenter.BgmVolume, the other types SeVolume.
	/// </summary>
	public class Sounds : MonoBehaviour
	{
		public enum Type
		{
			bgm,
			se,
			voice,
		}

		class Playing
		{
			public string src;
			public Type type;
			public float volume;
			public int count;
			public float level;
			public AudioSource source;
			public UpdateCounter fade;
		}

		[SerializeField]
		string soundPath = "Sounds";

		List<Playing> playings = new List<Playing>();

		public void Play(string src, float volume, float fadeTime, int count, Sounds.Type type)
		{
			// A new BGM fades the playing one out.
			if (type == Type.bgm) {
				foreach (var p in playings) {
					if (p.type == Type.bgm)
						Fade(p, fadeTime, true);
				}
			}
			var playing = new Playing { src = src, type = type, volume = volume, count = count };
			playing.source = gameObject.AddComponent<AudioSource>();
			playing.source.clip = Resources.Load<AudioClip>(soundPath + "/" + src);
			playing.source.loop = count < 0;
			playings.Add(playing);
			Fade(playing, fadeTime, false);
			playing.source.Play();
		}

		public void Stop(string src, float fadeTime)
		{
			foreach (var p in playings) {
				if (p.src == src)
					Fade(p, fadeTime, true);
			}
		}

		public void StopAll(float fadeTime)
		{
			foreach (var p in playings)
				Fade(p, fadeTime, true);
		}

		void Fade(Playing p, float fadeTime, bool stop)
		{
			float from = p.level;
			p.fade = new UpdateCounter();
			p.fade.Duration = fadeTime;
			p.fade.CallUpdate = t => {
				p.level = stop ? from * (1f - t) : from + (1f - from) * t;
				Apply(p);
			};
			if (stop) {
				p.fade.CallBack = () => {
					p.count = 0;
					p.source.Stop();
				};
			}
			Apply(p);
		}

		void Apply(Playing p)
		{
			var config = Singleton<ConfigCenter>.Instance;
			p.source.volume = p.volume * p.level * (p.type == Type.bgm ? config.BgmVolume : config.SeVolume);
		}

		void Start()
		{
			ConfigCenter.SliderCallBack apply = value => playings.ForEach(Apply);
			Singleton<ConfigCenter>.Instance.BgmVolumeCallBack = apply;
			Singleton<ConfigCenter>.Instance.SeVolumeCallBack = apply;
		}

		void Update()
		{
			foreach (var p in playings.ToArray()) {
				if (p.fade != null)
					p.fade.Update();
				// A sound that has ended plays again while repeats remain, else it is dropped.
				if (!p.source.isPlaying) {
					if (--p.count > 0) {
						p.source.Play();
					} else {
						Destroy(p.source);
						playings.Remove(p);
					}
				}
			}
		}
	}
}
