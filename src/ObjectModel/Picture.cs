/*
 * Abstract base for image kinds that report themselves as pictures.
 */
using System.Xml;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	public abstract class Picture : BaseImage
	{
		public Picture(XmlNode node)
			: base(node)
		{}
		public override bool IsPicture
		{
			get
			{
				return true;
			}
		}
	}
}
