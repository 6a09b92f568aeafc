/*
 * Effect that writes its required text attribute to the Unity log when it wakes; it has zero
 * duration.
 */
using System.Xml;
using UnityEngine;

namespace Scenario
{
	public class DebugConsole : ScenarioEffect
	{
		public DebugConsole (XmlNode node)
		{
			text = XMLHelper.attrNotNullString (node, "text");
		}

		public override void OnAwake ()
		{
			Debug.Log(text);
		}

		private string text;
	}
} // namespace Scenario
