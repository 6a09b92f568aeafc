// Movie player stand-in: decodes nothing; a play lasts a fixed time, repeats LoopCount times (-1: forever), then ends.
using System;
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public const float PlaySeconds = 2f;

		float played;

		public string Path { get; set; }
		public int LoopCount { get; set; }
		public bool IsPlaying { get; private set; }
		public event Action<MobileMovieTexture> onFinished;

		public void Play()
		{
			played = 0f;
			IsPlaying = true;
		}

		void Update()
		{
			if (!IsPlaying || (played += Time.deltaTime) < PlaySeconds) return;
			played = 0f;
			if (LoopCount != 0)
			{
				if (LoopCount > 0) LoopCount--;
				return;
			}
			IsPlaying = false;
			if (onFinished != null) onFinished(this);
		}
	}
}
