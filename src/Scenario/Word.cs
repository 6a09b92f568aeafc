using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Controller;

namespace Scenario
{
	/// <summary>
	/// &lt;word id="..." speaker="..."&gt;: one message. Its text and other effects run in order; a tap
	/// (or auto play) while they run completes them at once, a tap once they are done moves on.
	/// </summary>
	public class Word : Container<ScenarioEffect>
	{
		public Word (XmlNode node)
		{
			id = XMLHelper.attrInt (node, "id").Value;
			speaker = XMLHelper.attrString (node, "speaker");
			foreach (XmlNode child in node.ChildNodes) {
				Push (ScenarioFactory.CreateEffect (child));
			}
		}

		public int Id {
			get {
				return id;
			}
		}

		public override bool Next {
			get {
				return toNext;
			}
		}

		public override void OnAwake ()
		{
			var game = Singleton<PseudoGame>.Instance;
			game.UpdateWordId (id);
			var message = Singleton<MessageController>.Instance;
			message.Clear ();
			message.Speaker = speaker;

			// The text by lines, a BreakLine (null) ending each line.
			var texts = new List<string> ();
			string line = string.Empty;
			foreach (var effect in queue) {
				string s = effect.ToWordString ();
				if (s == null) {
					texts.Add (line);
					line = string.Empty;
				} else {
					line += s;
				}
			}
			texts.Add (line);
			game.LastSpeaker = speaker;
			game.LastMessage = string.Join ("\n", texts.ToArray ());
			Singleton<BacklogTexts>.Instance.Add (speaker, texts, Color.white);
		}

		public override void OnUpdate ()
		{
			base.OnUpdate ();
			if (!shown && base.Next) {
				shown = true;
				Singleton<MessageWindowController>.Instance.ShowWait ();
				Singleton<WordTimer>.Instance.StartTimer ();
			}
		}

		public override void OnQuit ()
		{
			if (base.Next) {
				toNext = true;
			} else {
				base.OnQuit ();
			}
			// Shows every character at once, so none is left to fade in over the next message.
			Singleton<MessageController>.Instance.Skip ();
		}

		public override void OnSkip ()
		{
			base.OnSkip ();
			Singleton<MessageController>.Instance.Skip ();
			toNext = true;
		}

		public override void OnEnd ()
		{
			Singleton<MessageWindowController>.Instance.HideWait ();
			Singleton<WordTimer>.Instance.StopTimer ();
		}

		private int id;
		private string speaker;
		private bool shown;
		private bool toNext;
	}
} // namespace Scenario
