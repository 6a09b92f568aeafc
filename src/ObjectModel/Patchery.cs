/*
 * Describes a picture drawn from one graphic stretched to a given size, read from the sizex, sizey
 * and offset attributes. TextureSize stays zero until Create runs. Create loads the graphic's
 * sprite body, reads the texture's pixel size, and then builds a patchery object that reads these
 * values.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	public class Patchery : Picture
	{
		private Vector2 size;
		private Vector2 textureSize;
		private float textureOffset;
		private Graphic graphic;

		public Patchery(XmlNode node)
			: base(node)
		{
			size.x = (int)XMLHelper.attrInt(node, "sizex");
			size.y = (int)XMLHelper.attrInt(node, "sizey");
			textureOffset = (int)XMLHelper.attrInt(node, "offset");
			// XmlNode.ChildNodes also counts comment and whitespace nodes, so the element must
			// hold exactly one node of any kind.
			if (node.ChildNodes.Count == 1)
			{
				graphic = new Graphic(node.FirstChild);
			}
			else
			{
				throw new UnityException("patchery sprite:" + this.Key + " must have only one picture.");
			}
		}
		public Vector2 Size
		{
			get
			{
				return size;
			}
		}
		public Vector2 TextureSize
		{
			get
			{
				return textureSize;
			}
		}
		public float TextureOffset
		{
			get
			{
				return textureOffset;
			}
		}
		public Graphic Graphic
		{
			get
			{
				return graphic;
			}
		}
		public override void Reserve()
		{
			graphic.Reserve();
		}
		public override void Release()
		{
			graphic.Release();
		}
		public override List<ImageController> Create(SingleImageController controller)
		{
			// The body is created before its texture is read, because the texture only exists
			// after Create.
			graphic.SpriteBody.Create();
			textureSize.x = graphic.SpriteBody.Texture.width;
			textureSize.y = graphic.SpriteBody.Texture.height;

			List<ImageController> list = new List<ImageController>();
			GameObject obj = Singleton<Objects>.Instance.NewPatchery();
			obj.transform.parent = controller.transform;
			PatcheryController c = obj.GetComponent<PatcheryController>();
			c.Create(this);
			list.Add(c);
			return list;
		}
	}
}
