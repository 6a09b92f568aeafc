/*
 * Wraps one asset with a reference count so many users can share it. The first Create loads the
 * asset, and later ones reuse it or wait for it. Each Release gives back one count, and the asset
 * is released when the count returns to zero. Download requests are merged: only the first one
 * that finds the file missing locally starts a transfer, and later callbacks join that transfer.
 */
using UnityEngine;
using System;

namespace Asset
{
// Count first loaded picture
public class AssetCounter<Type> : AssetInterface where Type : AssetWithAnyCallbacks
{
	Type asset;
	int refCount;
	bool downloading;

	public AssetCounter(Type asset)
	{
		Init(asset);
	}

	public AssetCounter(Type asset, Location loc)
	{
		Init(asset);
		this.asset.Location = loc;
	}

	public Type Asset { get { return asset; } }
	void Init(Type asset)
	{
		if (asset == null)
		{
			throw new System.Exception("You must assign some asset on AssetCounter");
		}
		this.asset = asset;
		refCount = 0;
		downloading = false;
	}

	public Location Location
	{
		set { asset.Location = value; }
	}
	public bool IsOnLocal { get { return asset.IsOnLocal; } }
	public bool IsAvailable {get { return asset.IsAvailable; } }
	public int FileSize {get { return asset.FileSize; }}

	public void Download()
	{
		Download(null);
	}

	public void Create()
	{
		Create(null);
	}

	/// <summary>
	/// If the file is already local, the callback runs at once and synchronously, before Download
	/// returns.
	/// </summary>
	public void Download(Action callback)
	{
		if (!IsOnLocal)
		{
			if (!downloading)
			{
				downloading = true;
				asset.Download(callback);
			}
			else
			{
				if (callback != null)
				{
					asset.AddDownloadCallback(callback);
				}
			}
		}
		else
		{
			if (callback != null)
			{
				callback();
			}
		}
	}

	public void Create(Action callback)
	{
		if (!IsOnLocal)
		{
			// Creating needs the file on disk, so the body runs from the download callback.
			Download(() => { CreateBody(callback); });
		}
		else
		{
			CreateBody(callback);
		}
	}
	
	/// <summary>
	/// Each Release must match one Create. A count of 1 drops to 0 and frees the asset, and any
	/// further call goes below zero and throws.
	/// </summary>
	public void Release()
	{
		refCount--;
		if (refCount == 0)
		{
			asset.Release();
		}
		else if (refCount < 0)
		{
			throw new System.Exception("Asset Count Overflow");
		}
	}
	
	public void Remove()
	{
		asset.Remove();
	}

	void CreateBody(Action callback)
	{
		if (++refCount >= 1)
		{
			if (refCount == 1)
			{
				// Only the first holder loads the asset. A later holder gets its callback at once
				// if the asset is loaded, or has it queued on the asset's create callbacks.
				asset.Create(callback);
			}
			else
			{
				if (callback != null)
				{
					if (IsAvailable)
					{
						callback();
					}
					else
					{
						asset.AddCreateCallback(callback);
					}
				}
			}
		}
		else
		{
			throw new System.Exception("Asset Count Overflow");
		}
	}
}

}
