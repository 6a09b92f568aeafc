/*
 * Holds a speaker label's position and alignment read from an XML node's x, y and align
 * attributes, with position defaulting to 0 and align to center.
 */
using UnityEngine;
using System.Xml;

namespace Style
{
	public class SpeakerStyle
	{
		private Vector2 pos;
		private string align;
		
		public SpeakerStyle()
		{
			Init();	
		}

		public SpeakerStyle(XmlNode node)
		{
			Init();
			
			pos.x = XMLHelper.attrInt(node, "x", 0).Value;
			pos.y = XMLHelper.attrInt(node, "y", 0).Value;
			align = XMLHelper.attrString(node, "align", align);
		}

		public Vector2 Position { get { return pos; } }
		
		private void Init()
		{
			align = "center";
		}
	}
}
