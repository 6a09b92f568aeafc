using UnityEngine;

/// <summary>
/// Runs the download and load tasks of the assets; created on first use and kept across scene loads.
/// </summary>
public class BackgroundTaskRunner : Aiming.IteratorTasks.TaskScheduler
{
	static BackgroundTaskRunner _instance;

	public static BackgroundTaskRunner Instance
	{
		get
		{
			if (_instance == null)
			{
				var go = new GameObject("BackgroundTaskRunner");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<BackgroundTaskRunner>();
			}
			return _instance;
		}
	}
}
