using System;
using UnityEngine;

namespace Controller
{
/// <summary>
/// A timer driven by Update calls instead of a component: Counter runs to Duration (a negative start
/// delays it); CallFront runs once when progress first passes 0, CallUpdate gets the progress t in
/// 0..1, CallBack runs once at the end or on Skip.
/// </summary>
public class UpdateCounter
{
	public Action CallFront { get; set; }
	public Action<float> CallUpdate { get; set; }
	public Action CallBack { get; set; }
	public float Counter { get; set; }
	public float Duration { get; set; }
	public bool HasStarted { get; private set; }
	public bool HasEnded { get; protected set; }

	public void Call(float t)
	{
		if (t > 0f) {
			if (!HasStarted) {
				HasStarted = true;
				if (CallFront != null)
					CallFront();
			}
			if (CallUpdate != null)
				CallUpdate(t);
		}
	}

	public virtual void Skip()
	{
		if (HasEnded)
			return;
		Call(1f);
		HasEnded = true;
		if (CallBack != null)
			CallBack();
	}

	public void Update()
	{
		if (HasEnded)
			return;
		Counter += Time.deltaTime;
		if (Counter >= Duration) {
			Skip();
		} else {
			Call(Mathf.Max(Counter, 0f) / Duration);
		}
	}
}

/// <summary>
/// Skipped before it has started, it ends without running any callback.
/// </summary>
public class CancelableUpdateCounter : UpdateCounter
{
	public override void Skip()
	{
		if (HasStarted)
			base.Skip();
		else
			HasEnded = true;
	}
}
}
