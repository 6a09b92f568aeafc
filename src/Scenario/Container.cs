/*
 * FIFO of scenario contents that runs them one after another. OnUpdate wakes and starts the front
 * item the first time it is seen, updates it, and pops it once its Next is true, then moves on to
 * the following item in the same call. Pop resets isFirstTime so that the new front item gets its
 * OnAwake and OnStart. The skip and quit paths force items through to their end, and
 * ContentContainer adds a bounded skip and a proceed step.
 */
using System.Collections;
using System.Collections.Generic;

namespace Scenario
{
	/*! Scenarioコンポーネントのコンテナ. */
	public class Container<Type> : ScenarioContent
		where Type : class, ScenarioContent
	{
		/*! コンストラクタ. */
		public Container ()
		{
			queue = new Queue<Type>();
			scenarioId = -1;
			contentId = -1;
			isFirstTime = true;
		}

		protected Type First
		{
			get{
				// Returns null when the queue is empty; the loops below use this as their end
				// condition.
				return queue.Count > 0 ? queue.Peek () : null;
			}
		}

		protected bool IsFirstTime {
			get {
				return isFirstTime;
			}
			set {
				isFirstTime = value;
			}
		}

		protected Type Pop ()
		{
			IsFirstTime = true;
			if (queue.Count > 0) {
				return queue.Dequeue ();
			} else {
				return null;
			}
		}

		protected void Push(Type content)
		{
			if (content != null)
			{
				queue.Enqueue (content);
			}
		}

		public virtual bool Next {
			get {
				// A container counts as finished only when its queue is empty.
				return queue.Count <= 0;
			}
		}

		public void Clear()
		{
			queue.Clear ();
		}

		protected void FiniteSkip(int count)
		{
			int counter = 0;
			Type elem = null;
			// Skips at most count items. An item that was never started still gets OnAwake first,
			// but it never gets BeforeOnStart or OnStart.
			while(counter < count && (elem = First) != null)
			{
				if (IsFirstTime) {
					elem.OnAwake ();
				}
				elem.OnSkip ();
				elem.OnEnd ();
				Pop();
				counter++;
			}
			
		}

		protected virtual void BeforeOnStart(Type content)
		{
		}


		/*! 初期化メソッド. */
		public virtual void OnAwake ()
		{
		}

		/*! 始動メソッド. */
		public virtual void OnStart ()
		{
		}


		/*! 終了時メソッド. */
		public virtual void OnEnd ()
		{

		}

		/*! 即値処理メソッド. */
		public virtual void OnSkip ()
		{
			// int.MaxValue drains the whole queue.
			FiniteSkip (int.MaxValue);
		}


		/*! 更新メソッド. */
		public virtual void OnUpdate ()
		{
			Type iter = null;
			// Several instant items can finish in one call; the loop stops at the first item whose
			// Next is false.
			while((iter = First) != null)
			{
				if (IsFirstTime) {
					iter.OnAwake();
					BeforeOnStart(iter);
					iter.OnStart();
					IsFirstTime = false;
				}
				
				iter.OnUpdate();
				
				if (iter.Next) {
					iter.OnEnd();
					Pop();
				}
				else
				{
					break;
				}

			}
		}

		public virtual void OnQuit()
		{

			// Drives the front item through start if needed, one update and a quit. If that
			// finishes the item, the rest of the queue is skipped as well.
			if (First != null) {
				var iter = First;
				if (IsFirstTime) {
					iter.OnAwake ();
					BeforeOnStart(iter);
					iter.OnStart ();
					IsFirstTime = false;
				}
				iter.OnUpdate ();
				iter.OnQuit ();
				
				if (iter.Next) {
					iter.OnEnd ();
					Pop ();
					FiniteSkip(int.MaxValue);
				} 
			} 

		}

		public int ContentId {
			get {
				return contentId;
			}
		}

		public virtual int SetContentId(int sid, int id)
		{
			scenarioId = sid;
			contentId = id;
			foreach (var child in queue) {
				child.SetContentId(scenarioId, contentId);
			}
			// Every child receives the container's own id, and the following sibling receives id +
			// 1.
			return contentId + 1;
		}

		protected bool isFirstTime = true;
		protected Queue<Type> queue;
		protected int scenarioId;
		protected int contentId;
		
	}

	/*! ContentUnitのコンテナ. */
	public class ContentContainer : Container<ScenarioContent>
	{
		public ContentContainer() : base()
		{
			
		}

		public int SkipCount {
			get {
				return skipCount;
			}
			set {
				skipCount = value;
			}
		}
		

		/*! ScenarioContentを追加する. */
		public void AddContent (ScenarioContent content)
		{
			Push (content);
		}


		/*! 即値処理メソッド. */
		public override void OnSkip ()
		{
			// Only skipCount items are skipped; with the default of 0, nothing happens.
			FiniteSkip (skipCount);
		}

		/*! 進行制御 */
		public void OnProceed ()
		{
			// Unlike OnQuit, this only quits the front item and pops it if it is done. It does not
			// start the item or skip the rest of the queue.
			if (First != null) {
				var iter = First;
				iter.OnQuit ();
				
				if (iter.Next) {
					iter.OnEnd ();
					Pop ();
				} 
			} 
		}

		private int skipCount;
	}
} // namespace Scenario
