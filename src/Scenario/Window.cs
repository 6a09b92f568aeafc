/*
 * Opens the message window when this effect wakes, or closes it when open is "false"; a missing
 * attribute opens it.
 */
using System.Xml;

namespace Scenario
{
	/* メッセージウィンドウ開閉コンポーネント: open="false"で閉じる. */
	public class Window : ScenarioEffect
	{
		public Window (XmlNode node)
		{
			// bool.Parse takes only true or false, in any case; any other text throws.
			open = XMLHelper.attrBool (node, "open", true);
		}

		public override void OnAwake ()
		{
			var window = Singleton<Controller.MessageWindowController>.Instance;
			if (open) {
				window.Open ();
			} else {
				window.Close ();
			}
		}

		private bool open;
	}
} // namespace Scenario
