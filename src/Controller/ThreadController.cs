using System;
using Scenario;

namespace Controller
{
	/// <summary>
	/// Runs one ContentContainer per frame and moves on to the one set through Next; when no next
	/// one is set, it removes itself from Threads and is destroyed.
	/// </summary>
	public class ThreadController : UnityEngine.MonoBehaviour 
	{
		private string threadName;
		private ContentContainer container;
		private ContentContainer next;
		protected bool proceed;
		protected bool skipMode;
		private bool callFirst, callEnd;

		public ThreadController() {
		}

		public string ThreadName {
			set { threadName = value; }
		}

		public ContentContainer Container 
		{
			get { return container; }
			set 
			{
				container = value;
				// Every new container is woken and started before its first update, and its skip
				// count is reset, including the swap to the next container in Update.
				callFirst = false;
				container.SkipCount = 0;
			}
		}

		protected ContentContainer Next {
			set { next = value; }
		}

		private void DestroySelf()
		{
			// callEnd keeps OnEnd to a single call, because OnDestroy also runs it after Destroy.
			if(!callEnd)
			{
				container.OnEnd();
				callEnd = true;
			}
			Singleton<Threads>.Instance.RemoveThread(threadName);
			Destroy(this);
		}

		public void StartSkip()
		{
			skipMode = true;
		}

		public void StopSkip()
		{
			skipMode = false;
		}

		public void Quit()
		{
			// The skip count is set to the maximum before OnQuit runs.
			container.SkipCount = Int32.MaxValue;	//組まれて行けないけど一応
			container.OnQuit();
			DestroySelf();
		}

		private void OnStart()
		{
			container.OnAwake();
			if(skipMode)
			{
				container.OnSkip();
				DestroySelf();
			}
			else
			{
				container.OnStart();
			}
			callFirst = true;
		}

		protected virtual void Start()
		{
			OnStart();
		}

		private void Update()
		{
			// After a swap callFirst is false, so the new container gets OnAwake and OnStart
			// before its first OnUpdate.
			if(!callFirst)
				OnStart();	//やり直し
			// A container skipped in OnStart has already ended the thread.
			if(callEnd)
				return;

			container.OnUpdate();
			if(proceed)
			{
				container.OnProceed();
				// If proceed and skip are both set in the same frame, proceed is handled and both
				// flags are cleared.
				proceed = skipMode = false;
			}
			else if(skipMode)
			{
				container.OnSkip();
			}
			if(container.Next)
			{
				if(next != null)
				{
					container.OnEnd();
					Container = next;
					next = null;
				}
				else
				{
					DestroySelf();
				}
			}
		}

		private void OnDestroy()
		{
			if(!callEnd)
			{
				container.OnEnd();
				callEnd = true;
			}
		}
	}
}
