// UI library stand-in: a callback kept in a list (button clicks, tween ends, slider changes).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback call;

	public EventDelegate(Callback call) { this.call = call; }

	public void Execute() { if (call != null) call(); }

	// Replaces everything in the list with this one callback.
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		var d = new EventDelegate(callback);
		list.Clear();
		list.Add(d);
		return d;
	}

	// Runs a copy of the list, so callbacks may change it.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var d in list.ToArray()) d.Execute();
	}
}
