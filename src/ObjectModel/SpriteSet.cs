/*
 * Builds one combined texture from all graphics of a GraphicSet and keeps it alive with a
 * reference count. The first Create calls CreateSprite, which returns the texture and sets pivot
 * and size. The Release that brings the count to zero destroys the texture, so a later Create
 * builds it again. LoadSprite and GetRect collect the member sprites and the pixel rectangle they
 * cover together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	public partial class SpriteSet : SpriteBody
	{
		private GraphicSet graphs;
		private Texture2D texture;
		private Vector2 size;
		private Vector2 pivot;
		private int count;

		public SpriteSet(GraphicSet graphs)
		{
			this.graphs = graphs;
			count = 0;
		}
		public Texture2D Texture
		{
			get
			{
				return texture;
			}
		}
		public Vector2 Size
		{
			get
			{
				return size;
			}
		}
		public Vector2 Pivot
		{
			get
			{
				return pivot;
			}
		}
		public string KeyString()
		{
			return graphs.KeyString();
		}
		public void Create()
		{
			count++;
			if (texture == null)
			{
				texture = CreateSprite(out pivot, out size);
			}
		}
		public void Release()
		{
			count--;
			if (count == 0)
			{
				UnityEngine.Object.Destroy(texture);
				texture = null;
			}
			else if (count < 0)
			{
				throw new UnityException("count is negative.");
			}
		}
		private List<RawSprite> LoadSprite()
		{
			List<RawSprite> list = new List<RawSprite>();
			foreach (Graphic g in graphs.Graphics)
			{
				RawSprite sprite = g.RawSprite;
				// Each member sprite's count goes up here, so a matching Release on it is needed
				// later.
				sprite.Create();
				list.Add(sprite);
			}
			return list;
		}
		private Rect GetRect(List<RawSprite> list)
		{
			List<Rect> rects = new List<Rect>();
			foreach (RawSprite sprite in list)
			{
				Rect r = new Rect(sprite.Sprite.rect);
				// The rectangle keeps the sprite's pixel size but is centred on the graphic's
				// pixel position before all the rectangles are combined.
				r.center = sprite.Graph.PixelPosition;
				rects.Add(r);
			}
			return Utility.SetSum(rects).Value;
		}
	}
}
