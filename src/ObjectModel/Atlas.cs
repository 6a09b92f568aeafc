/*
 * Loads a group of sprites on first use and counts how many times each one is handed out, so the
 * whole group can be unloaded again. The source string picks where the sprites come from: bundled
 * resources under the root folder, or a downloaded asset bundle in persistent storage. FindSprite
 * loads on demand and raises a sprite's count, and ReleaseSprite lowers it. When every count is
 * back to zero, both dictionaries are dropped, so the next FindSprite loads everything again.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ObjectModel
{
	public class Atlas
	{
		private string path;
		private string type;
		private string root;
		/// <summary>
		/// Sprites by their asset name; null until the first FindSprite, and null again once all
		/// counts reach zero.
		/// </summary>
		private Dictionary<string, Sprite> sprites;
		/// <summary>
		/// Outstanding FindSprite calls per sprite name, with the same keys as sprites.
		/// </summary>
		private Dictionary<string, int> counts;

		public Atlas(string root, string src)
		{
			this.root = root;
			// The source is split at its first colon, for example "resource:ui/icons" gives type
			// "resource" and path "ui/icons". If there is no colon, IndexOf gives -1 and the
			// Substring for type throws.
			int i = src.IndexOf(":");
			this.path = src.Substring(i + 1, src.Length - i - 1);
			this.type = src.Substring(0, i);
		}

		private string AssetPath(string assetName)
		{
			return Application.persistentDataPath + "/Assets/" + assetName + ".unity3d";
		}

		private void LoadAtlas()
		{
			sprites = new Dictionary<string, Sprite>();
			counts = new Dictionary<string, int>();
			Sprite[] graphic_array = null;
			switch(type) {
			case "resource":
				graphic_array = Resources.LoadAll<Sprite>(root + "/" + path);
				break;
			case "remote":
				AssetBundle ab = AssetBundle.CreateFromFile(AssetPath(path));
				graphic_array = new Sprite[1];
				graphic_array[0] = ab.Load(path, typeof(Sprite)) as Sprite;
				// Unload(false) frees the bundle but keeps the sprite that was already loaded from
				// it.
				ab.Unload(false);
				break;
			default:
				Debug.LogError("You must hogehoge");
				break;
			}
			if(graphic_array.Length == 0)
				throw new UnityException("No Atlas Image: " + path);

			// Dictionary.Add throws if two loaded sprites share a name.
			foreach(Sprite g in graphic_array) {
				sprites.Add(g.name, g);
				counts.Add(g.name, 0);
			}
		}

		public Sprite FindSprite(string name)
		{
			if(sprites == null) {
				LoadAtlas();
			}
			Sprite found = null;
			sprites.TryGetValue(name, out found);
			if(found != null) {
				// The count only goes up on a hit, so each successful FindSprite needs one
				// matching ReleaseSprite.
				counts[name]++;
				return found;
			}
			throw new UnityException("No such sprite " + name + " in " + path);
		}

		public void ReleaseSprite(string name)
		{
			if(counts.ContainsKey(name)) {
				counts[name]--;
			} else {
				throw new UnityException("No such sprite " + name + " in " + path);
			}
			
			// Example: with counts a:1 and b:0, releasing a gives a:0 and b:0, so the atlas is
			// cleared.
			bool clearable = true;
			foreach(int c in counts.Values) {
				clearable = clearable && c == 0;
			}
			if(clearable)
			{
				sprites = null;
				counts = null;
			}
		}
	}
}
