/*
 * Holds a saveable copy of one layer's state: the image it shows, its transform values, colours,
 * alpha and sort order. ToObject turns it back into a live layer. Save and Load write and read
 * each field under its own key with a shared prefix, so the order of fields does not matter.
 */
using UnityEngine;
using Controller;

namespace Scenario.Pseudo
{
	public class Layer : EasySaveInterface
	{
		public string name;
		public string objectName;
		public string imageName;
		public Vector3 origin;
		public Vector3 scale;
		public Vector3 position;
		public Vector3 enlargeScale;
		public Color filter;
		public Color blend;
		public float alpha;
		public int sortingIndex;

		/// <summary>
		/// The defaults match an untouched layer: unit scale, white filter and blend, full alpha.
		/// The other fields start at zero or null.
		/// </summary>
		public Layer()
		{
			this.scale = Vector3.one;
			this.enlargeScale = Vector3.one;
			this.filter = Color.white;
			this.blend = Color.white;
			this.alpha = 1f;
		}
		public LayerController ToObject(LayerSetController parent)
		{
			// The layer is created under the parent at its sort index, and then every saved value
			// is copied onto it.
			var obj = Singleton<Objects>.Instance.NewObject(name, parent, sortingIndex);
			obj.ImageModel = Singleton<ObjectTable>.Instance.FindImage(imageName, objectName);
			obj.Origin = origin;
			obj.Scale = scale;
			obj.Position = position;
			obj.EnlargeScale = enlargeScale;
			obj.Filter = filter;
			obj.Blend = blend;
			obj.Alpha = alpha;
			return obj;
		}
		public void Save(ES2Writer writer, string ns)
		{
			writer.Write<string>(name, ns + "name");
			// A null object name is stored as an empty string, and Load turns an empty string back
			// into null.
			writer.Write<string>(objectName == null ? string.Empty : objectName, ns + "objectName");
			writer.Write<string>(imageName, ns + "imageName");
			writer.Write<Vector3>(origin, ns + "origin");
			writer.Write<Vector3>(scale, ns + "scale");
			writer.Write<Vector3>(position, ns + "position");
			writer.Write<Vector3>(enlargeScale, ns + "enlargeScale");
			writer.Write<Color>(filter, ns + "filter");
			writer.Write<Color>(blend, ns + "blend");
			writer.Write<float>(alpha, ns + "alpha");
			writer.Write<int>(sortingIndex, ns + "sortingIndex");
		}
		public void Load(ES2Reader reader, string ns)
		{
			name = reader.Read<string>(ns + "name");
			objectName = reader.Read<string>(ns + "objectName");
			// This reverses the empty-string encoding in Save, so the round trip keeps a null
			// object name.
			if(objectName.Length == 0) {
				objectName = null;
			}
			imageName = reader.Read<string>(ns + "imageName");
			origin = reader.Read<Vector3>(ns + "origin");
			scale = reader.Read<Vector3>(ns + "scale");
			position = reader.Read<Vector3>(ns + "position");
			enlargeScale = reader.Read<Vector3>(ns + "enlargeScale");
			filter = reader.Read<Color>(ns + "filter");
			blend = reader.Read<Color>(ns + "blend");
			alpha = reader.Read<float>(ns + "alpha");
			sortingIndex = reader.Read<int>(ns + "sortingIndex");
		}
	}
}
