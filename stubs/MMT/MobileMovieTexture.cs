// Movie player stand-in: decodes and shows nothing; keeps the movie path and loop count (-1: forever) set on it.
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public string Path { get; set; }
		public int LoopCount { get; set; }

		public void Play() { }
	}
}
