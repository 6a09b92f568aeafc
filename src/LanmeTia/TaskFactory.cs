using System;
using System.Collections;
using Aiming.IteratorTasks;
using UnityEngine;

namespace LanmeTia
{
	public static class TaskFactory
	{
		/// <summary>Completes with the WWW once it is done; its error text fails the task.</summary>
		public static Task<WWW> Create(WWW www)
		{
			return new Task<WWW>(setResult => Wait(www, setResult));
		}

		static IEnumerator Wait(WWW www, Action<WWW> setResult)
		{
			while (!www.isDone)
				yield return null;
			if (!string.IsNullOrEmpty(www.error))
				throw new Exception(www.error);
			setResult(www);
		}
	}
}
