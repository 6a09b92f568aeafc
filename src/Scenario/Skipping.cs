using System.Xml;

namespace Scenario
{
	/// <summary>
	/// &lt;skip&gt;: runs all its contents at once, as a skip does.
	/// </summary>
	public class Skipping : ContentContainer, ScenarioComponent
	{
		public Skipping (XmlNode node)
		{
			SkipCount = int.MaxValue;
			foreach (XmlNode child in node.ChildNodes) {
				AddContent (ScenarioFactory.CreateContent (child));
			}
		}

		public string ToWordString ()
		{
			return string.Empty;
		}

		public override void OnStart ()
		{
			OnSkip ();
		}
	}
} // namespace Scenario
