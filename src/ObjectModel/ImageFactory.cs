/*
 * Maps an XML element to the BaseImage kind it names.
 */
using System.Xml;
using UnityEngine;

namespace ObjectModel
{
	public static class ImageFactory
	{
		/// <summary>
		/// Builds the image kind named by the element.
		/// </summary>
		public static BaseImage CreateImage(XmlNode node)
		{
			// Names are matched case-sensitively; "image" builds a Stack, and any other unlisted
			// name throws.
			switch (node.Name)
			{
			case "image":
				return new Stack(node);
			case "graphicset":
				return new GraphicSet(node);
			case "patchery":
				return new Patchery(node);
			case "tilepicture4":
				return new TilePicture4(node);
			default:
				throw new UnityException("Unknown image element: " + node.Name);
			}
		}
	}
}
