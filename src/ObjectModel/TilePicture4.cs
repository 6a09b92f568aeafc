/*
 * Describes a picture made of four graphics with three tile points read from the tilex1 to tiley3
 * attributes. The element must have exactly four child nodes. These are stored under the keys
 * "_Tex1" to "_Tex4" in document order. Reserve and Release pass on to all four graphics. Create
 * builds a single Tile4 object that reads the tile points and graphics from this picture.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	public class TilePicture4 : Picture
	{
		private Vector2 tile1;
		private Vector2 tile2;
		private Vector2 tile3;
		/// <summary>
		/// Keys run "_Tex1" to "_Tex4" in child order; the dictionary is filled only when the count
		/// check passes.
		/// </summary>
		private Dictionary<string, Graphic> graphics = null;

		public TilePicture4(XmlNode node)
			: base(node)
		{
			tile1.x = (int)XMLHelper.attrInt(node, "tilex1");
			tile1.y = (int)XMLHelper.attrInt(node, "tiley1");
			tile2.x = (int)XMLHelper.attrInt(node, "tilex2");
			tile2.y = (int)XMLHelper.attrInt(node, "tiley2");
			tile3.x = (int)XMLHelper.attrInt(node, "tilex3");
			tile3.y = (int)XMLHelper.attrInt(node, "tiley3");
			// ChildNodes also counts comment nodes, so a comment among the four graphics makes the
			// count wrong and the constructor throws.
			if (node.ChildNodes.Count == 4)
			{
				graphics = new Dictionary<string, Graphic>();
				int i = 1;
				foreach (XmlNode child in node.ChildNodes)
				{
					graphics.Add("_Tex" + i, new Graphic(child));
					i++;
				}
			}
			else
			{
				throw new UnityException("Tile " + this.Key + " must have 4 grahics.");
			}
		}
		public Vector2 Tile1
		{
			get
			{
				return tile1;
			}
		}
		public Vector2 Tile2
		{
			get
			{
				return tile2;
			}
		}
		public Vector2 Tile3
		{
			get
			{
				return tile3;
			}
		}
		/// <summary>
		/// Exposed as pairs only, so callers can walk the graphics but cannot add or remove
		/// entries.
		/// </summary>
		public IEnumerable<KeyValuePair<string, Graphic>> Graphics
		{
			get
			{
				return graphics;
			}
		}
		public override void Reserve()
		{
			foreach (KeyValuePair<string, Graphic> pair in graphics)
			{
				pair.Value.Reserve();
			}
		}
		public override void Release()
		{
			foreach (KeyValuePair<string, Graphic> pair in graphics)
			{
				pair.Value.Release();
			}
		}
		public override List<ImageController> Create(SingleImageController controller)
		{
			List<ImageController> list = new List<ImageController>();
			GameObject obj = Singleton<Objects>.Instance.NewTile4();
			obj.transform.parent = controller.transform;
			Tile4Controller c = obj.GetComponent<Tile4Controller>();
			c.Create(this);
			list.Add(c);
			return list;
		}
	}
}
