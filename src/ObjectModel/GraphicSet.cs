/*
 * Describes one image built from several graphics layered together as a single sprite. The
 * graphics come from the element's children in document order. KeyString joins their keys into one
 * string, and the combined SpriteSet is looked up once through the Sprites singleton and then
 * cached. Reserve and Release pass through to that set's reference count. Create makes one segment
 * object under the controller.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	public class GraphicSet : BaseImage, SpriteInterface
	{
		private List<Graphic> graphics;
		private SpriteSet spriteSet;

		public GraphicSet(XmlNode node)
			: base(node)
		{
			graphics = new List<Graphic>();
			foreach (XmlNode child in node.ChildNodes)
			{
				// Only graphic elements are kept; comments and other nodes are skipped, as in Stack.
				Graphic graphic = SegmentFactory.CreateSegment(child) as Graphic;
				if (graphic != null)
				{
					graphics.Add(graphic);
				}
			}
		}

		// accessor
		public List<Graphic> Graphics
		{
			get
			{
				return graphics;
			}
		}
		public override bool IsSingleSprite
		{
			get
			{
				return true;
			}
		}
		public override SpriteInterface SpriteInterface
		{
			get
			{
				return this;
			}
		}
		public string KeyString()
		{
			string key = string.Empty;
			foreach (Graphic g in graphics)
			{
				// Each key is followed by ">", so graphics "a" and "b" give "a>b>".
				key = String.Concat(key, g.KeyString(), ">");
			}
			return key;
		}
		public SpriteBody SpriteBody
		{
			get
			{
				// Looked up only on first access; later calls reuse the same set.
				if (spriteSet == null)
				{
					spriteSet = Singleton<Sprites>.Instance.FindSpriteSet(this);
				}
				return spriteSet;
			}
		}
		public override void Reserve()
		{
			this.SpriteBody.Create();
		}
		public override void Release()
		{
			this.SpriteBody.Release();
		}

		public override List<ImageController> Create(SingleImageController controller)
		{
			List<ImageController> list = new List<ImageController>();
			GameObject obj = Singleton<Objects>.Instance.NewSegment();
			obj.transform.parent = controller.transform;
			SegmentController c = obj.GetComponent<SegmentController>();
			// This object is passed both as the image and as its sprite interface.
			c.Create(this, this);
			list.Add(c);
			return list;
		}
	}
}
