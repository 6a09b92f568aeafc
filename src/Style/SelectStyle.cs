using System.Collections.Generic;
using System.Xml;

namespace Style
{
	/// <summary>
	/// The slots of a choice menu, one option element each, in order.
	/// </summary>
	public class SelectStyle
	{
		private List<OptionStyle> options;

		public SelectStyle(XmlNode node)
		{
			options = new List<OptionStyle>();
			foreach (XmlNode child in node.SelectNodes("option")) {
				options.Add(new OptionStyle(child));
			}
		}

		public List<OptionStyle> Options { get { return options; } }
	}
}
