/*
 * Effect that adds a run of text to the message window. The controller returns the duration, so
 * Next waits until that time has passed.
 */
using System.Xml;

namespace Scenario
{
	/*! メッセージウィンドウ表示. */
	public class MessageText : ScenarioEffect
	{
		/*! コンストラクタ. */
		public MessageText (XmlText node)
		{
			text_ = node.Value;
	    }

		public override void OnAwake ()
		{
			duration = Singleton<Controller.MessageController>.Instance.AddText (text_, 0);
		}

		/// <summary>
		/// Skipping leaves the timing alone; quitting moves the counter to the duration through the
		/// base class.
		/// </summary>
		public override void OnSkip ()
		{
		}

		public override string ToWordString ()
		{
			return text_;
		}

		private string text_;
	}
} // namespace Scenario
