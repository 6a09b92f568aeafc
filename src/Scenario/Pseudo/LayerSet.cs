/*
 * Holds a saveable set of pseudo layers keyed by name.
 */
using System.Collections.Generic;

namespace Scenario.Pseudo
{
	// 複数のオブジェクトをまとめて扱うことを想定したクラス。
	public class LayerSet : EasySaveInterface
	{
		public string name;
		/// <summary>
		/// Keys must equal each layer's name: Save builds the child prefix from child.name, but
		/// Load rebuilds it from the key.
		/// </summary>
		public Dictionary<string, Layer> children;

		public LayerSet()
		{
			children = new Dictionary<string, Layer>();
		}
		public void Save(ES2Writer writer, string ns)
		{
			writer.Write<string>(name, ns + "name");
			List<string> keys = new List<string>();
			foreach (string key in children.Keys) {
				keys.Add(key);
			}
			// The key list is written first so that Load knows which child prefixes to read; with
			// ns "s." and key "bg", the child's name is stored under "s.child:bg.name".
			writer.Write<string>(keys, ns + "children");
			foreach(Layer child in children.Values) {
				child.Save(writer, ns + "child:" + child.name + ".");
			}
		}
		public void Load(ES2Reader reader, string ns)
		{
			name = reader.Read<string>(ns + "name");
			List<string> keys = reader.ReadList<string>(ns + "children");
			foreach(string key in keys) {
				Layer layer = new Layer();
				layer.Load(reader, ns + "child:" + key + ".");
				// Load adds to the existing dictionary, so a key already present throws.
				children.Add(key, layer);
			}
		}
	}
}
