/*
 * Describes one atlas sprite of a Stack image from its XML element. It owns the RawSprite that
 * loads the sprite and builds a SegmentController for it under the image's controller.
 */
using System.Xml;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	/// <summary>
	/// One sprite of an atlas, centred at x, y (pixels from the image origin, y down).
	/// </summary>
	public class Graphic : Segment, SpriteInterface
	{
		private string atlas;
		private string sprite;
		private Vector2 pixelPosition;
		private RawSprite rawSprite;

		public Graphic(XmlNode node)
		{
			atlas = XMLHelper.attrNotNullString(node, "atlas");
			sprite = XMLHelper.attrNotNullString(node, "sprite");
			// Kept y up, as texture pixels are.
			pixelPosition = new Vector2(XMLHelper.attrFloat(node, "x", 0).Value, -XMLHelper.attrFloat(node, "y", 0).Value);
			// Each Graphic keeps its own RawSprite, which SpriteBody also returns, so Reserve and
			// Release act on that same object.
			rawSprite = new RawSprite(this);
		}

		public string Atlas
		{
			get { return atlas; }
		}
		public string Sprite
		{
			get { return sprite; }
		}
		public Vector2 PixelPosition
		{
			get { return pixelPosition; }
		}
		public Vector2 Position
		{
			get { return pixelPosition / Utility.PixelsToUnits; }
		}
		public RawSprite RawSprite
		{
			get { return rawSprite; }
		}
		public SpriteBody SpriteBody
		{
			get { return rawSprite; }
		}
		public string KeyString()
		{
			// For atlas "a", sprite "b", x 10 and y 20, the key is "a/b@10,-20", with y already
			// flipped.
			return atlas + "/" + sprite + "@" + pixelPosition.x + "," + pixelPosition.y;
		}
		public void Reserve()
		{
			rawSprite.Create();
		}
		public void Release()
		{
			rawSprite.Release();
		}
		public ImageController CreateObject(BaseImage image, SingleImageController controller)
		{
			// The new object is parented under the controller before Create, which takes both the
			// image and this graphic.
			GameObject obj = Singleton<Objects>.Instance.NewSegment();
			obj.transform.parent = controller.transform;
			SegmentController c = obj.GetComponent<SegmentController>();
			c.Create(image, this);
			return c;
		}
	}
}
