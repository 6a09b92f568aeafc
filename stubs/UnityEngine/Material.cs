// Engine stand-in: a material holding the properties set on it, and Graphics.Blit (nothing is drawn here).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(string name) { this.name = name; }

		public Color color { get { return Get("_Color", Color.white); } set { properties["_Color"] = value; } }
		public Texture mainTexture { get { return Get<Texture>("_MainTex", null); } set { properties["_MainTex"] = value; } }

		T Get<T>(string key, T fallback) { return properties.TryGetValue(key, out var v) && v is T t ? t : fallback; }

		public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
		public void SetVector(string propertyName, Vector4 vector) { properties[propertyName] = vector; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
	}

	public static class Graphics
	{
		// Draws source through mat into dest on a GPU; there are no pixels here.
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
