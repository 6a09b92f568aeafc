/*
 * Holds the segments written directly under an image element, keeping child order and skipping
 * nodes the factory does not recognise. Reserve, Release and Create each pass on to every segment
 * in that order. Create returns one controller per segment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using Controller;

namespace ObjectModel
{
	// imageの配下に直接記されている要素
	public class Stack : BaseImage
	{
		private List<Segment> segments;

		public Stack(XmlNode node)
			: base(node)
		{
			segments = new List<Segment>();
			foreach (XmlNode child in node.ChildNodes)
			{
				Segment seg = SegmentFactory.CreateSegment(child);
				if (seg != null)
				{
					segments.Add(seg);
				}
			}
		}
		public override void Reserve()
		{
			foreach (Segment seg in segments)
			{
				seg.Reserve();
			}
		}
		public override void Release()
		{
			foreach (Segment seg in segments)
			{
				seg.Release();
			}
		}
		public override List<ImageController> Create(SingleImageController controller)
		{
			List<ImageController> list = new List<ImageController>();
			foreach (Segment seg in segments)
			{
				// Each segment creates its own object under the controller and receives this stack
				// as its owner.
				list.Add(seg.CreateObject(this, controller));
			}
			return list;
		}
	}
}
