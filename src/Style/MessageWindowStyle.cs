using UnityEngine;
using System.Xml;

namespace Style
{
	/// <summary>
	/// The message window at x, y (screen pixels from the top-left), with its message box and its
	/// optional speaker label placed relative to it.
	/// </summary>
	public class MessageWindowStyle
	{
		private Vector2 pos;
		private MessageStyle message;
		private SpeakerStyle speaker;

		public MessageWindowStyle(XmlNode node)
		{
			pos.x = XMLHelper.attrInt(node, "x", 0).Value;
			pos.y = XMLHelper.attrInt(node, "y", 0).Value;
			XmlNode m = node.SelectSingleNode("message");
			message = m != null ? new MessageStyle(m) : new MessageStyle();
			XmlNode s = node.SelectSingleNode("speaker");
			speaker = s != null ? new SpeakerStyle(s) : null;
		}

		public Vector2 Position { get { return pos; } }
		public MessageStyle Message { get { return message; } }
		public SpeakerStyle Speaker { get { return speaker; } }
	}
}
