using UnityEngine;
using System.Xml;

namespace Style
{
	/// <summary>
	/// One choice at x, y (screen pixels from the top-left); the area that takes its tap is given
	/// by left, top, width and height relative to that point.
	/// </summary>
	public class OptionStyle
	{
		private Vector2 pos;
		private Rect area;

		public OptionStyle(XmlNode node)
		{
			pos.x = XMLHelper.attrInt(node, "x", 0).Value;
			pos.y = XMLHelper.attrInt(node, "y", 0).Value;
			area = new Rect(XMLHelper.attrInt(node, "left", 0).Value, XMLHelper.attrInt(node, "top", 0).Value,
				XMLHelper.attrInt(node, "width", 0).Value, XMLHelper.attrInt(node, "height", 0).Value);
		}

		public Vector2 Position { get { return pos; } }
		public Rect Area { get { return area; } }
	}
}
