// Engine stand-in: assets loaded by path from the registered prefabs or the files of EngineHost.ResourcesPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class ScriptableObject : Object
	{
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		static Object Load(string path, Type type)
		{
			if (EngineHost.prefabs.TryGetValue(path, out var p) && type.IsInstanceOfType(p)) return p;
			var dir = Folder(Path.GetDirectoryName(path));
			var name = Path.GetFileName(path);
			return dir == null ? null : Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.Where(f => Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase))
				.Select(f => Asset(f, type)).FirstOrDefault(a => a != null);
		}

		// Everything of that type in the folder (and below) or in the files of that name.
		public static T[] LoadAll<T>(string path) where T : Object
		{
			var found = EngineHost.prefabs.Where(e => e.Key.Equals(path, StringComparison.OrdinalIgnoreCase)
				|| e.Key.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase)).Select(e => e.Value).OfType<T>().ToList();
			var dir = Folder(path);
			if (dir != null) found.AddRange(Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).Select(f => Asset(f, typeof(T))).OfType<T>());
			else if (Load(path, typeof(T)) is T one) found.Add(one);
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		// Finds a folder under the resources folder, ignoring case as the engine does.
		static string Folder(string path)
		{
			var d = EngineHost.ResourcesPath;
			foreach (var part in (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries))
				if (!Directory.Exists(d) || (d = Directory.GetDirectories(d).FirstOrDefault(x => Path.GetFileName(x).Equals(part, StringComparison.OrdinalIgnoreCase))) == null) return null;
			return Directory.Exists(d) ? d : null;
		}

		// The asset a file gives by its extension, if it is of the wanted type (an image gives a Texture2D or a whole-image Sprite,
		// a JSON file a TextAsset or the settings object asked for).
		static Object Asset(string file, Type type)
		{
			var kind = Path.GetExtension(file).ToLowerInvariant() switch
			{
				".xml" or ".txt" or ".csv" or ".json" or ".bytes" => typeof(TextAsset),
				".png" or ".jpg" or ".jpeg" => typeof(Texture2D),
				".wav" or ".ogg" or ".mp3" => typeof(AudioClip),
				".mat" => typeof(Material),
				".ttf" or ".otf" or ".fontsettings" => typeof(Font),
				_ => null
			};
			if (kind == typeof(TextAsset) && typeof(ScriptableObject).IsAssignableFrom(type) && file.EndsWith(".json")) kind = type;
			bool sprite = kind == typeof(Texture2D) && type == typeof(Sprite);
			if (kind == null || !sprite && !type.IsAssignableFrom(kind)) return null;
			var key = file + "#" + (sprite ? "Sprite" : kind.Name);
			if (cache.TryGetValue(key, out var o) && o) return o;
			var name = Path.GetFileNameWithoutExtension(file);
			if (sprite)
			{
				var tex = (Texture2D)Asset(file, typeof(Texture2D));
				o = new Sprite { texture = tex, rect = new Rect(0, 0, tex.width, tex.height) };
			}
			else if (kind.IsSubclassOf(typeof(ScriptableObject))) o = Settings(file, kind);
			else if (kind == typeof(TextAsset)) o = new TextAsset(File.ReadAllText(file));
			else if (kind == typeof(Texture2D))
			{
				var tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(file));
				o = tex;
			}
			else if (kind == typeof(AudioClip)) o = new AudioClip(name);
			else if (kind == typeof(Material)) o = new Material(name);
			else o = new Font(name);
			o.name = name;
			return cache[key] = o;
		}

		// A settings object (ScriptableObject) with the fields named in a JSON file.
		static Object Settings(string file, Type type)
		{
			var o = Activator.CreateInstance(type, true);
			var options = new JsonSerializerOptions { IncludeFields = true };
			foreach (var p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
			{
				var f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				f?.SetValue(o, p.Value.Deserialize(f.FieldType, options));
			}
			return (Object)o;
		}
	}
}
