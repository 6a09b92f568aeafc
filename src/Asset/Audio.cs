/*
 * Loads a downloaded audio file from its local path through WWW on the background task runner and
 * keeps the resulting clip, firing the create callbacks once the clip is set, or at once if it
 * already exists.
 */
using UnityEngine;
using Aiming.IteratorTasks;

namespace Asset
{
public class Audio : DownloadAsset, AssetInterface, AssetWithAnyCallbacks, AudioInterface
{
	AudioClip audio;

	public Audio()
		:base()
	{
	}

	public AudioClip AudioClip { get { return audio; } }
	public override bool IsAvailable { get { return audio != null; } }


	public override void Create()
	{
		if (!IsAvailable)
		{
			var url = "file:///" + Path;
			var www = new WWW(url);

			LanmeTia.TaskFactory.Create(www)
				.OnComplete(t =>
				{
					audio = t.Result.GetAudioClip(false, true);
					CreateCallback();
				})
				.Start(BackgroundTaskRunner.Instance);
		}
		else
		{
			CreateCallback();
		}
	}

	/// <summary>
	/// Release leaves the clip in place, so IsAvailable stays true afterwards.
	/// </summary>
	public override void Release()
	{
	}
}

}
