/*
 * Asks Unity, when this scenario effect wakes, to unload assets that nothing references any more.
 */
using System.Xml;
using UnityEngine;

namespace Scenario
{
	/* 使われなくなった画像や音声を解放する. */
	public class Unload : ScenarioEffect
	{
		public Unload (XmlNode node)
		{
		}

		public override void OnAwake ()
		{
			Resources.UnloadUnusedAssets ();
		}
	}
} // namespace Scenario
