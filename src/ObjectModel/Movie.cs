using System.Xml;
using UnityEngine;
using Controller;

namespace ObjectModel
{
	/// <summary>
	/// A movie played on a quad: position x, y and size sizex, sizey in pixels (y down).
	/// </summary>
	public class Movie : Segment
	{
		private string src;
		private Vector2 position;
		private Vector2 size;
		private bool repeat;

		public Movie(XmlNode node)
		{
			src = XMLHelper.attrNotNullString(node, "src");
			position = Utility.NormalToWorldScale(new Vector2(XMLHelper.attrFloat(node, "x", 0).Value, XMLHelper.attrFloat(node, "y", 0).Value));
			size = new Vector2(XMLHelper.attrInt(node, "sizex").Value, XMLHelper.attrInt(node, "sizey").Value) / Utility.PixelsToUnits;
			repeat = XMLHelper.attrBool(node, "repeat", false);
		}

		public string Src
		{
			get { return src; }
		}
		public Vector2 Position
		{
			get { return position; }
		}
		public Vector2 Size
		{
			get { return size; }
		}
		public bool Repeat
		{
			get { return repeat; }
		}
		// A movie streams its own file, so there is nothing to hold beforehand.
		public void Reserve()
		{
		}
		public void Release()
		{
		}
		/// <summary>
		/// Mobile players draw through the movie texture plugin, the others through a movie material.
		/// </summary>
		public ImageController CreateObject(BaseImage image, SingleImageController controller)
		{
			Objects objects = Singleton<Objects>.Instance;
			bool mobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			GameObject obj = mobile ? objects.NewMobileMovieSegment() : objects.NewMovieSegment();
			obj.transform.parent = controller.transform;
			if (mobile) {
				MobileMovieController m = obj.GetComponent<MobileMovieController>();
				m.Create(image, this);
				return m;
			}
			MovieController c = obj.GetComponent<MovieController>();
			c.Create(image, this);
			return c;
		}
	}
}
