/*
 * Runs a queue of update counters together, updating each one every frame until all have ended,
 * and then destroys itself. Skipping or destroying it skips any counters still queued.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller
{
public class SkippableQueue : SkippableAction
{
	Queue<UpdateCounter> updates;
	bool hasStarted;

	public SkippableQueue()
		: base()
	{
	}

	public void Add(UpdateCounter counter)
	{
		updates.Enqueue(counter);
		hasStarted = true;
	}

	public override bool HasEnd
	{
		get
		{
			// It never ends before the first Add.
			return hasStarted && updates.Count == 0;
		}
	}

	public override void Skip()
	{
		foreach (var update in updates)
		{
			update.Skip();
		}

		updates.Clear();
		GameObject.Destroy(this);
	}

	public override void Call(float t)
	{

	}

	void Awake()
	{
		updates = new Queue<UpdateCounter>();
	}

	void Update()
	{
		// Update
		foreach (var update in updates)
		{
			update.Update();
		}

		// Queue
		while (updates.Count > 0 && updates.Peek().HasEnded)
		{
			updates.Dequeue();
		}

		// Skippableに置いておくより自分から消えたほうがいい気がする
		if (HasEnd)
		{
			GameObject.Destroy(this);
		}
	}

	protected override void OnDestroy()
	{
		foreach (var update in updates)
		{
			update.Skip();
		}

		base.OnDestroy();
	}
}

}
