// Iterator-task library stand-in: tasks built from IEnumerators, stepped once per Update of the scheduler they run on.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Aiming.IteratorTasks
{
	public class Task
	{
		IEnumerator routine;
		Task waiting;
		Action<Task> completed;
		Action<Exception> failed;

		// Each MoveNext is one step; yielding another Task waits (and steps it) until it is done.
		public Task(IEnumerator routine) { this.routine = routine; }
		protected Task() { }

		protected IEnumerator Routine { set { routine = value; } }
		public bool IsDone { get; private set; }
		public Exception Error { get; private set; }

		// Runs when the task ends without an error.
		public Task OnComplete(Action<Task> callback) { completed += callback; return this; }

		// Runs when the task ends with an error of type T.
		public Task OnError<T>(Action<T> errorHandler) where T : Exception
		{
			failed += e => { if (e is T) errorHandler((T)e); };
			return this;
		}

		public void Start(TaskScheduler scheduler) { scheduler.Run(this); }

		// Runs one step; false once the task is done.
		public bool Step()
		{
			if (IsDone) return false;
			try
			{
				if (waiting != null)
				{
					if (waiting.Step()) return true;
					if (waiting.Error != null) throw waiting.Error;
					waiting = null;
				}
				if (routine.MoveNext())
				{
					waiting = routine.Current as Task;
					return true;
				}
			}
			catch (Exception e) { Error = e; }
			IsDone = true;
			if (Error == null) { if (completed != null) completed(this); }
			else if (failed != null) failed(Error);
			return false;
		}
	}

	public class Task<T> : Task
	{
		// The routine gets a setter for the result.
		public Task(Func<Action<T>, IEnumerator> routine) { Routine = routine(r => Result = r); }

		public T Result { get; set; }

		public Task<T> OnComplete(Action<Task<T>> callback)
		{
			base.OnComplete(t => callback(this));
			return this;
		}

		// A task that runs this one, then the continuation with its result; an error of this one ends it too.
		public Task ContinueWith(Action<T> continuation, bool flag) { return new Task(Continue(continuation)); }

		IEnumerator Continue(Action<T> continuation)
		{
			yield return this;
			continuation(Result);
		}
	}

	// Steps every task started on it once per Update (called each frame by the engine, or by a deriving runner).
	public abstract class TaskScheduler : MonoBehaviour
	{
		readonly List<Task> running = new List<Task>();

		internal void Run(Task task) { running.Add(task); }

		public void Update()
		{
			foreach (var t in running.ToArray())
				if (!t.Step()) running.Remove(t);
		}
	}
}
