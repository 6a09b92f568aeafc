/*
 * Base for assets that are fetched from a source URL into a local file. Download fetches the bytes
 * on the background task runner, saves them to the local path, records the size with
 * StorageObserver and fires the queued download callbacks. Subclasses supply Create, which turns
 * the local file into a usable object and must call CreateCallback so that callers queued through
 * Create(callback) or AddCreateCallback are notified.
 */
using System;
using UnityEngine;
using Aiming.IteratorTasks;

namespace Asset
{
public abstract class DownloadAsset : AssetInterface, AssetWithAnyCallbacks
{
	string url;
	string path;
	int fileSize;

	Action downloadCallbacks;
	Action createCallbacks;

	#region AssetInterface
	public virtual Location Location
	{
		set { url = value.SourceURI; path = value.LocalPath; }
	}
	public abstract bool IsAvailable { get; }
	public virtual bool IsOnLocal { get { return Helper.FileUtils.Exists(path); } }
	/// <summary>
	/// FileSize is zero until a download by this instance has finished; it is not read from an
	/// existing file.
	/// </summary>
	public virtual int FileSize { get { return fileSize; } }

	public virtual void Download()
	{
		var task = LanmeTia.TaskFactory.Create(new WWW(url));

		Debug.Log(url);

		task.ContinueWith(www =>
		{
			Helper.FileUtils.Save(Path, www.bytes);
			fileSize = www.bytes.Length;
		}, true)
		.OnComplete(t =>
		{
			StorageObserver.Instance.Add(Path, fileSize);
			DownloadCallback();
		})
		.OnError<Exception>(t => 
		{
			Debug.Log("error"); 
			Debug.LogException(t); 
			// The waiting callers go on; the file is not on local.
			DownloadCallback();
		})
		.Start(BackgroundTaskRunner.Instance);
	}
	public void Download(Action callback)
	{
		AddDownloadCallback(callback);
		Download();
	}

	public void Create(Action callback)
	{
		AddCreateCallback(callback);
		Create();
	}

	public abstract void Create();
	public abstract void Release();

	public virtual void Remove()
	{
		StorageObserver.Instance.Remove(Path);
	}

	public void AddDownloadCallback(Action callback)
	{
		if (callback != null)
		{
			if (downloadCallbacks == null)
			{
				downloadCallbacks = callback;
			}
			else
			{
				downloadCallbacks += callback;
			}
		}
	}

	public void AddCreateCallback(Action callback)
	{
		if (callback != null)
		{
			if (createCallbacks == null)
			{
				createCallbacks = callback;
			}
			else
			{
				createCallbacks += callback;
			}
		}
	}
	#endregion

	protected DownloadAsset()
	{
	}

	protected string Path { get { return path; } }

	/// <summary>
	/// Callbacks run in the order they were added, and then the chain is cleared, so each one fires
	/// once. Callbacks added afterwards wait for the next DownloadCallback.
	/// </summary>
	protected void DownloadCallback()
	{
		if (downloadCallbacks != null)
		{
			downloadCallbacks.Invoke();
			downloadCallbacks = null;
		}
	}

	protected void CreateCallback()
	{
		if (createCallbacks != null)
		{
			createCallbacks.Invoke();
			createCallbacks = null;
		}
	}
}

}
