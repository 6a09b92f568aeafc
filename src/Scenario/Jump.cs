/*
 * Content that finishes at once. When it ends, it tells the main thread controller to jump to the
 * scenario given by its id attribute.
 */
using Controller;
using System.Xml;
namespace Scenario
{ 
	/*! シナリオジャンプコンポーネント. */
	public class Jump : ScenarioContent
	{
		public Jump (XmlNode node)
		{
			// The id attribute is required; .Value throws when it is absent.
			id = XMLHelper.attrInt(node, "id").Value;
			contentId = -1;
		}
		
		public bool Next {
			get {
				return true;
			}
		}

		public void OnAwake ()
		{
			return;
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
			Singleton<MainThreadController>.Instance.JumpWith (id);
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
			// Does not advance the id, so the following content reuses it.
			return contentId;
		}

		private int id;
		private int contentId;
	}
} // namespace Scenario
