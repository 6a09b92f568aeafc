/*
 * Content that waits for a named sub thread to finish by polling the thread registry through Next.
 * Skipping or quitting asks that thread to quit and marks the join as done in every case.
 */
using System.Xml;

namespace Scenario
{
	public class Join : ScenarioComponent, ScenarioContent
	{
		public Join (XmlNode node)
		{
			contentId = -1;
			name = XMLHelper.attrString (node, "name");
			threadsController = Singleton<Controller.Threads>.Instance;
			isQuit = false;
		}

		public string Name {
			get {
				// The name Thread registers its thread under in Threads.
				return "SubThread_" + name;
			}
		}

		public bool Next {
			get {
				// Next is true once the thread has ended, or after a skip or quit.
				return !threadsController.ExistsThread (Name) || isQuit;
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

		}

		public void OnUpdate ()
		{

		}

		public void OnEnd ()
		{
		}

		public void OnSkip ()
		{
			var thread = threadsController.FindThread(Name);
			// A thread that has already ended is not found, and the join still completes.
			if (thread != null) {
				thread.Quit ();
			} 
			isQuit = true;
		}

		public void OnQuit ()
		{
			OnSkip ();
		}

		public int ContentId {
			get {
				return contentId;
			}
		}
		
		public int SetContentId (int sid, int id)
		{
			contentId = id;
			// Takes one content id of its own.
			return contentId + 1;
		}
		
		private string name;
		private int contentId;
		private Controller.Threads threadsController;
		private bool isQuit;
	}
}
