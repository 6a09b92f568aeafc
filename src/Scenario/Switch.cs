using System.Collections.Generic;
using System.Xml;
using Akomachi.Parser;
using Controller;

namespace Scenario
{
	/// <summary>
	/// &lt;switch&gt; with &lt;case target="id"&gt;expression&lt;/case&gt; children: jumps to the target of the
	/// first case whose expression is true; with none true the scenario goes on.
	/// </summary>
	public class Switch : ScenarioContent
	{
		public Switch (XmlNode node)
		{
			contentId = -1;
			target = -1;
			var akomachi = Singleton<PseudoGame>.Instance.Akomachi;
			// Parsed at load, as Eval does, so that syntax errors surface early.
			foreach (XmlNode child in node.ChildNodes) {
				cases.Add (new KeyValuePair<AST, int> (akomachi.parseOrThrow (child.InnerText), XMLHelper.attrInt (child, "target").Value));
			}
		}

		public bool Next {
			get {
				return true;
			}
		}

		public void OnAwake ()
		{
			var akomachi = Singleton<PseudoGame>.Instance.Akomachi;
			foreach (var c in cases) {
				if (Akomachi.Runtime.value2bool (akomachi.dance (c.Key))) {
					target = c.Value;
					break;
				}
			}
		}

		public void OnStart ()
		{
		}

		public void OnSkip ()
		{
		}

		public void OnUpdate ()
		{
		}

		public void OnQuit ()
		{
		}

		/// <summary>
		/// Jumps as Jump does, when this content finishes.
		/// </summary>
		public void OnEnd ()
		{
			if (target >= 0) {
				Singleton<MainThreadController>.Instance.JumpWith (target);
			}
		}

		public int ContentId {
			get {
				return contentId;
			}
		}

		public int SetContentId (int sid, int id)
		{
			contentId = id;
			return contentId;
		}

		private List<KeyValuePair<AST, int>> cases = new List<KeyValuePair<AST, int>> ();
		private int target;
		private int contentId;
	}
} // namespace Scenario
