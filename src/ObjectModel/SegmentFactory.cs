/*
 * Turns a child element into a segment by its element name. Comments and unknown names give null,
 * which callers skip.
 */
using System.Xml;

namespace ObjectModel
{
	public class SegmentFactory
	{
		public SegmentFactory()
		{}
		public static Segment CreateSegment(XmlNode node)
		{
			switch (node.Name)
			{
			case "graphic":
				return new Graphic(node);
			case "movie":
				return new Movie(node);
			case "#comment":
				return null;
			default:
				return null;
			}
		}
	}
}
