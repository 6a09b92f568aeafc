/*
 * Effect that inserts a line break in the message window when it wakes. It has zero duration, and
 * its word text is null rather than empty.
 */
namespace Scenario
{
	/* メッセージ改行コンポーネント. */
	public class BreakLine : ScenarioEffect
	{
		/*! コンストラクタ. */
		public BreakLine ()
		{
		}

		public override void OnAwake ()
		{
			Singleton<Controller.MessageController>.Instance.BreakLine();
		}

        public override string ToWordString()
        {
            return null;
        }
	}
} // namespace Scenario
