using System.Collections.Generic;
using UnityEngine;

namespace ObjectModel
{
	/// <summary>
	/// Keeps one Atlas per source and one SpriteSet per graphic set key, so their counts are shared.
	/// </summary>
	public class Sprites : MonoBehaviour
	{
		// Resources folder under which "resource:" atlas paths are found.
		[SerializeField]
		private string root = "Textures";

		private Dictionary<string, Atlas> atlases = new Dictionary<string, Atlas>();
		private Dictionary<string, SpriteSet> spriteSets = new Dictionary<string, SpriteSet>();

		public Atlas FindAtlas(string src)
		{
			Atlas atlas;
			if (!atlases.TryGetValue(src, out atlas)) {
				atlas = new Atlas(root, src);
				atlases.Add(src, atlas);
			}
			return atlas;
		}

		public SpriteSet FindSpriteSet(GraphicSet graphics)
		{
			string key = graphics.KeyString();
			SpriteSet set;
			if (!spriteSets.TryGetValue(key, out set)) {
				set = new SpriteSet(graphics);
				spriteSets.Add(key, set);
			}
			return set;
		}
	}
}
