using UnityEngine;
using System;

namespace Asset
{
/// <summary>
/// A file fetched from its Location into the local cache, then created from that copy.
/// </summary>
public interface AssetInterface
{
	Location Location { set; }
	bool IsOnLocal { get; }
	bool IsAvailable { get; }
	int FileSize { get; }
	void Download(Action callback);
	void Create(Action callback);
	void Release();
	void Remove();
}

/// <summary>
/// An asset that can queue more callbacks while its download or creation is running.
/// </summary>
public interface AssetWithAnyCallbacks : AssetInterface
{
	void AddDownloadCallback(Action callback);
	void AddCreateCallback(Action callback);
}

public interface TextureInterface : AssetWithAnyCallbacks
{
	Texture2D Texture { get; }
	Vector2 Pivot { get; }
	Rect Rect { get; }
}

public interface AudioInterface
{
}

/// <summary>
/// Where an asset is read from and where its cache copy lives.
/// </summary>
public interface Location
{
	string SourceURI { get; }
	string LocalPath { get; }
	string ExtName { get; }
}

}
