/*
 * Holds message layout read from an XML node's x, y, width and line_height attributes. Position
 * falls back to 0, width to 800 and line height to 1.
 */
using UnityEngine;
using System.Xml;

namespace Style
{
	public class MessageStyle
	{
		private Vector2 pos;
		private int width;
		private float lineHeight;
		
		public MessageStyle()
		{
			Init();	
		}

		public MessageStyle(XmlNode node)
		{
			// Init runs first so that its defaults are what get passed as fallbacks for width and
			// line height.
			Init();
			
			pos.x = XMLHelper.attrInt(node, "x", 0).Value;
			pos.y = XMLHelper.attrInt(node, "y", 0).Value;
			width = XMLHelper.attrInt(node, "width", width).Value;
			lineHeight = XMLHelper.attrFloat(node, "line_height", lineHeight).Value;
		}

		public Vector2 Position { get { return pos; } }
		public int Width { get { return width; } }
		public float LineHeight { get { return lineHeight; } }
		
		private void Init()
		{
			width = 800;
			lineHeight = 1;
		}
	}
}
