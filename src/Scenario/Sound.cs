using System;
using System.Xml;

namespace Scenario
{
	/* 効果音再生コンポーネント. */
	public class Sound : ScenarioEffect
	{
		/// <summary>
		/// fade is in milliseconds; count defaults to once, for BGM to for ever (-1). type is a
		/// Sounds.Type name, se by default.
		/// </summary>
		public Sound (XmlNode node)
		{
			src = XMLHelper.attrNotNullString (node, "src");
			volume = XMLHelper.attrFloat (node, "volume", 1).Value;
			fadeTime = XMLHelper.attrInt (node, "fade", 0).Value * 0.001f;
			count = XMLHelper.attrInt (node, "count", this is Bgm ? -1 : 1).Value;
			stop = XMLHelper.attrBool (node, "stop", false);
			type = (Controller.Sounds.Type)Enum.Parse (typeof(Controller.Sounds.Type), XMLHelper.attrString (node, "type", "se"));
		}

		public override void OnAwake ()
		{
			var sounds_ = Singleton<Controller.Sounds>.Instance;
			if (!stop) {
				sounds_.Play (src, volume, fadeTime, count, type);
			} else {
				sounds_.Stop (src, fadeTime);
			}
		}

		protected string src;
		protected float volume;
		protected float fadeTime;
		protected int count;
		protected bool stop;
		private Controller.Sounds.Type type;
	}
} // namespace Scenario
