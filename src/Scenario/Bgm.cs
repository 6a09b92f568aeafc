/*
 * Starts or stops background music when the effect wakes, and records the current track in the
 * pseudo game state, setting it to null when the music is stopped.
 */
using System.Xml;

namespace Scenario
{
	/* BGM再生コンポーネント. */
	public class Bgm : Sound
	{
		public Bgm (XmlNode node)
			: base(node)
		{
		}

		public override void OnAwake ()
		{
			var sounds_ = Singleton<Controller.Sounds>.Instance;
			var game_ = Singleton<Controller.PseudoGame>.Instance;

			if (!stop) {
				sounds_.Play (src, volume, fadeTime, count, Controller.Sounds.Type.bgm);
				game_.SetBGM (src);
			} else {
				sounds_.Stop (src, fadeTime);
				game_.SetBGM (null);
			}

		}
	}
} // namespace Scenario
