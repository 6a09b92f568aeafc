/*
 * Base class for timed effects. counter accumulates frame time in OnUpdate, and Next becomes true
 * once the counter reaches duration, so with the default duration of 0 Next is true from the
 * start. OnQuit moves the counter straight to the end.
 */
using UnityEngine;

namespace Scenario
{
	public abstract class ScenarioEffect : ScenarioComponent, ScenarioContent
	{
		public ScenarioEffect ()
		{
			counter = 0;
			duration = 0;
			scenarioId = -1;
            contentId = -1;
	    }

		public virtual bool Next {
			get {
				return counter >= duration;
			}
		}
	
		public virtual void OnAwake ()
		{
		}

		public virtual void OnStart ()
		{
		}

		public virtual void OnSkip ()
		{

		}
		
		public virtual void OnUpdate ()
		{
			counter += Time.deltaTime;
		}
		
		public virtual void OnQuit ()
		{
			counter = duration;
		}

		public virtual void OnEnd ()
		{

		}

		public virtual string ToWordString ()
		{
			return string.Empty;
		}

		public int ContentId {
			get {
				return contentId;
			}
		}

		public virtual int SetContentId (int sid, int id)
		{
			scenarioId = sid;
			contentId = id;
			// Each effect claims one content id.
			return contentId + 1;
		}

		protected float counter;
		protected float duration;
		protected int scenarioId;
		protected int contentId;
	}
}
