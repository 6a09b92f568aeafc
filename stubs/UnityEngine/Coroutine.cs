// Engine stand-in: coroutines stepped by EngineHost each frame, and the things they can wait on.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, late;
		internal object wait;
		internal int frame;
		internal double until;

		// Runs to the next yield and notes what it waits on; a yielded IEnumerator runs as a nested coroutine.
		internal void Advance()
		{
			try
			{
				if (done || !routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e)
			{
				done = true;
				Debug.LogException(e);
				return;
			}
			wait = routine.Current;
			frame = EngineHost.frame;
			late = EngineHost.endOfFrame;
			if (wait is WaitForSeconds w) until = EngineHost.now + w.seconds;
			else if (wait is IEnumerator e) wait = owner.StartCoroutine(e);
		}

		// Anything else than the waits below (null, a number) resumes in the next frame.
		internal bool Ready(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame) return endOfFrame && (frame < EngineHost.frame || !late);
			return !endOfFrame && frame < EngineHost.frame && (wait is WaitForSeconds ? EngineHost.now >= until - 1e-6
				: wait is Coroutine c ? c.done : wait is WWW www ? www.isDone : true);
		}
	}
}
