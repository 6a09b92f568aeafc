/*
 * Holds what every image kind of the objects XML shares: the key, offset and scale read from the
 * element's attributes. Reserving, releasing and building the scene controllers are left to each
 * kind.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	/// <summary>
	/// An image of the objects XML: its key, its offset (pixels, y down) and its scale.
	/// </summary>
	public abstract class BaseImage
	{
		private string key;
		private Vector2 offset;
		private Vector3 scale;

		public BaseImage(XmlNode node)
		{
			key = XMLHelper.attrNotNullString(node, "key");
			offset = Utility.NormalToWorldScale(new Vector2(XMLHelper.attrFloat(node, "x", 0).Value, XMLHelper.attrFloat(node, "y", 0).Value));
			// scalex and scaley default to 1 and z stays 1, so an element without them keeps its
			// natural size.
			scale = new Vector3(XMLHelper.attrFloat(node, "scalex", 1).Value, XMLHelper.attrFloat(node, "scaley", 1).Value, 1);
		}

		public string Key
		{
			get { return key; }
		}
		public Vector2 Offset
		{
			get { return offset; }
		}
		public Vector3 Scale
		{
			get { return scale; }
		}
		/// <summary>
		/// Kinds override these; the base answers no picture, no single sprite and no
		/// SpriteInterface.
		/// </summary>
		public virtual bool IsPicture
		{
			get { return false; }
		}
		public virtual bool IsSingleSprite
		{
			get { return false; }
		}
		public virtual SpriteInterface SpriteInterface
		{
			get { return null; }
		}

		public abstract void Reserve();
		public abstract void Release();
		public abstract List<ImageController> Create(SingleImageController controller);
	}
}
