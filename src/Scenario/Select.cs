/*
 * Content that shows a choice menu. Each child node becomes an option with display text and a
 * target scenario id. Waking registers the options with the select controller, picking an option
 * stores its target and makes Next true, and ending starts the main thread at that target.
 */
using System.Collections.Generic;
using System.Xml;
using Controller;

namespace Scenario
{
	public class Select : ScenarioContent
	{
		public class Option
		{
			public Option(XmlNode node)
			{
				// Every child node is treated as an option, and each one needs a target attribute.
				target = XMLHelper.attrInt(node, "target").Value;
				text = node.InnerText;
			}

			public string Text{
				get{
					return text;
				}
			}

			public int Target{
				get{
					return target;
				}
			}

			private int target;
			private string text;
		};


		public Select (XmlNode node)
		{
			contentId = -1;
			options = new List<Option>();
			foreach(XmlNode child in node.ChildNodes ) {
				options.Add(new Option(child));
			}
			target = -1;
			toNext = false;
		}
		
		public bool Next {
			get {
				return toNext;
			}
		}

		public void OnAwake ()
		{
			// Options are numbered from 0 in document order.
			var number = 0;

			var selectController = Singleton<SelectController>.Instance;
			foreach (var option in options) {
				// Each callback captures the target of its own option.
				int _target = option.Target;
				selectController.AddOption(number, option.Text, delegate() {
					target = _target;
					toNext = true;
				});
				number++;
			}
		}
		
		
		public void OnStart ()
		{
			return;
		}
		
		
		public void OnSkip ()
		{
			return;
		}
		
		public void OnUpdate ()
		{
			return;
		}
		
		public void OnQuit ()
		{
		}
		
		public void OnEnd ()
		{
			// If the content ends before a choice is made, target is still -1.
			Singleton<MainThreadController>.Instance.StartWith (target);
			return;
		}
		
		
		public int ContentId {
			get {
				return contentId;
			}
		}

		public int SetContentId (int sid, int id)
		{
			contentId = id;
			return contentId + 1;
		}

		private int contentId;

		List<Option> options;
		private int target;
		private bool toNext;
	}   
} // namespace Scenario
