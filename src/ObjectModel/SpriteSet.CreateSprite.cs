using System.Collections.Generic;
using UnityEngine;

namespace ObjectModel
{
	public partial class SpriteSet
	{
		/// <summary>
		/// Draws the graphics, in order, over each other into one texture spanning all of them; the
		/// pivot is the centre of that span in units. The raw sprites are released once drawn.
		/// </summary>
		private Texture2D CreateSprite(out Vector2 pivot, out Vector2 size)
		{
			List<RawSprite> list = LoadSprite();
			Rect sum = GetRect(list);
			int width = (int)sum.width;
			int height = (int)sum.height;
			Color[] pixels = new Color[width * height];
			foreach (RawSprite sprite in list)
			{
				Rect r = sprite.Sprite.rect;
				Texture2D source = sprite.Texture;
				Color[] from = source.GetPixels();
				int left = (int)(sprite.Graph.PixelPosition.x - r.width / 2 - sum.x);
				int bottom = (int)(sprite.Graph.PixelPosition.y - r.height / 2 - sum.y);
				for (int y = 0; y < (int)r.height; y++)
				{
					for (int x = 0; x < (int)r.width; x++)
					{
						Color s = from[((int)r.y + y) * source.width + (int)r.x + x];
						int i = (bottom + y) * width + left + x;
						Color d = pixels[i];
						pixels[i] = Color.Lerp(d, s, s.a);
						pixels[i].a = s.a + d.a * (1 - s.a);
					}
				}
				sprite.Release();
			}
			Texture2D texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
			texture.SetPixels(0, 0, width, height, pixels);
			texture.Apply();
			size = new Vector2(width, height);
			pivot = sum.center / Utility.PixelsToUnits;
			return texture;
		}
	}
}
