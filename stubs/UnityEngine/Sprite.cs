// Engine stand-in: a sprite (a rectangle of a texture, 100 pixels per unit) and its renderer.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public Texture2D texture { get; set; }
		public Rect rect { get; set; }
		public Bounds bounds { get { return new Bounds(Vector3.zero, rect.size / 100); } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}
}
