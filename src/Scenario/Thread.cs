using System.Xml;

namespace Scenario
{
	/// <summary>
	/// &lt;thread name="..."&gt;: runs its contents in a thread of their own beside the scenario, until
	/// a Join of the same name waits for it. Skipped, it runs them at once instead.
	/// </summary>
	public class Thread : ScenarioComponent
	{
		public Thread (XmlNode node)
		{
			name = XMLHelper.attrNotNullString (node, "name");
			contents = new ContentContainer ();
			foreach (XmlNode child in node.ChildNodes) {
				contents.AddContent (ScenarioFactory.CreateContent (child));
			}
		}

		/// <summary>
		/// The name in Threads, which Join also uses.
		/// </summary>
		public string Name {
			get {
				return "SubThread_" + name;
			}
		}

		public bool Next {
			get {
				return true;
			}
		}

		public string ToWordString ()
		{
			return string.Empty;
		}

		public void OnAwake ()
		{
		}

		public void OnStart ()
		{
			Singleton<Controller.Threads>.Instance.AddThread (Name, contents);
		}

		public void OnUpdate ()
		{
		}

		public void OnQuit ()
		{
		}

		public void OnSkip ()
		{
			contents.SkipCount = int.MaxValue;
			contents.OnSkip ();
		}

		public void OnEnd ()
		{
		}

		public int ContentId {
			get {
				return contents.ContentId;
			}
		}

		public int SetContentId (int sid, int id)
		{
			return contents.SetContentId (sid, id);
		}

		private string name;
		private ContentContainer contents;
	}
} // namespace Scenario
