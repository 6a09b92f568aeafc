using System.Collections.Generic;
using UnityEngine;
using Scenario;

namespace Controller
{
	/// <summary>
	/// The running sub threads by name, each a ThreadController on this object.
	/// </summary>
	public class Threads : MonoBehaviour
	{
		private Dictionary<string, ThreadController> threads = new Dictionary<string, ThreadController>();

		public void AddThread(string name, ContentContainer container)
		{
			var thread = gameObject.AddComponent<ThreadController>();
			thread.ThreadName = name;
			thread.Container = container;
			threads.Add(name, thread);
		}

		public bool ExistsThread(string name)
		{
			return threads.ContainsKey(name);
		}

		public ThreadController FindThread(string name)
		{
			ThreadController thread = null;
			threads.TryGetValue(name, out thread);
			return thread;
		}

		public void RemoveThread(string name)
		{
			// The main thread has no name.
			if (name != null) {
				threads.Remove(name);
			}
		}
	}
}
