/*
 * Wraps one sprite from an atlas with a reference count. The first Create fetches the sprite from
 * the graphic's atlas. When the last Release brings the count to zero, the sprite is returned to
 * that atlas. Texture and Size read the loaded sprite, so they need Create to have run first.
 */
using UnityEngine;
using Controller;

namespace ObjectModel
{
	// 画像の値に相当するもの
	public class RawSprite : SpriteBody
	{
		private Graphic graph;
		private Sprite sprite;
		private int count;

		public RawSprite(Graphic graph)
		{
			this.graph = graph;
			count = 0;
		}
		public Graphic Graph
		{
			get
			{
				return graph;
			}
		}
		public Sprite Sprite
		{
			get
			{
				return sprite;
			}
		}
		public Texture2D Texture
		{
			get
			{
				return sprite.texture;
			}
		}
		public Vector2 Size
		{
			get
			{
				// Bounds are in world units; multiplying by PixelsToUnits and rounding gives a
				// size in pixels.
				return Utility.RoundVector(sprite.bounds.size * Utility.PixelsToUnits);
			}
		}
		public Vector2 Pivot
		{
			get
			{
				return graph.Position;
			}
		}
		public string KeyString()
		{
			return graph.KeyString();
		}
		public void Create()
		{
			count++;
			// The atlas is only asked while no sprite is held, so this object adds at most one to
			// the atlas count, and it gives that one back at zero.
			if (sprite == null)
			{
				Atlas atlas = Singleton<Sprites>.Instance.FindAtlas(graph.Atlas);
				sprite = atlas.FindSprite(graph.Sprite);
			}
		}
		public void Release()
		{
			count--;
			if (count == 0)
			{
				sprite = null;
				Atlas atlas = Singleton<Sprites>.Instance.FindAtlas(graph.Atlas);
				atlas.ReleaseSprite(graph.Sprite);
			}
			else if (count < 0)
			{
				throw new UnityException("count is negative: " + graph.Sprite);
			}
		}
	}
}
