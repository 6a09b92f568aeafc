using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace Style
{
	/// <summary>
	/// Message window and select styles by key, read from the style XML in Resources.
	/// </summary>
	public class StyleTable : MonoBehaviour
	{
		[SerializeField]
		private string stylePath = "Styles/styles";

		Dictionary<string, MessageWindowStyle> messages;
		Dictionary<string, SelectStyle> selects;

		public MessageWindowStyle FindMessage(string key)
		{
			MessageWindowStyle style;
			if (!messages.TryGetValue(key, out style)) {
				throw new UnityException("No such message style:" + key);
			}
			return style;
		}

		public SelectStyle FindSelect(string key)
		{
			SelectStyle style;
			if (!selects.TryGetValue(key, out style)) {
				throw new UnityException("No such select style:" + key);
			}
			return style;
		}

		void Awake()
		{
			messages = new Dictionary<string, MessageWindowStyle>();
			selects = new Dictionary<string, SelectStyle>();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Resources.Load<TextAsset>(stylePath).text);
			// Like the other tables, the root is the last top-level node.
			foreach (XmlNode node in doc.LastChild) {
				string key = XMLHelper.attrNotNullString(node, "key");
				if (node.Name == "window") {
					messages.Add(key, new MessageWindowStyle(node));
				} else if (node.Name == "select") {
					selects.Add(key, new SelectStyle(node));
				}
			}
		}
	}
}
