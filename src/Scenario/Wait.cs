/*
 * Sets the inherited duration from the duration attribute in milliseconds, stored as seconds: 1500
 * gives 1.5, and a missing attribute gives 0.
 */
using System.Xml;

namespace Scenario
{
	/* 待機コンポーネント: durationミリ秒待つ. */
	public class Wait : ScenarioEffect
	{
		public Wait (XmlNode node)
		{
			duration = XMLHelper.attrInt (node, "duration", 0).Value * 0.001f;
		}
	}
} // namespace Scenario
