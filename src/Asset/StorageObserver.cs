/*
 * Tracks cached files and their sizes in the order they were added, and when the total passes the
 * maximum it deletes the oldest files until the total fits. It is a lazily created singleton that
 * survives scene loads, and on Awake it registers the files already in the cache.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Asset
{
public class StorageObserver : MonoBehaviour
{
	struct FileInfo
	{
		public string path;
		public long size;
	}
	
	float currentSize;
	float maxCacheSize;
	/// <summary>
	/// The map serves as the set of tracked paths, and queue holds the same paths oldest first,
	/// with their sizes summed in currentSize.
	/// </summary>
	Dictionary<string, bool> map;
	List<FileInfo> queue;
	
	public string RootDir
	{
		get { return Application.persistentDataPath + "/cache"; }
	}
	
	public float MaxCacheSize
	{
		set
		{
			maxCacheSize = value;
		}
	}
	
	public bool HasEnoughRoom
	{
		get { return currentSize <= maxCacheSize; }
	}
	
	public bool Add(string path, long size)
	{
		Debug.Log(path);
		var info = new FileInfo();
		info.path = path;
		info.size = size;
		
		return Add(info);
	}
	
	bool Add(FileInfo file)
	{
		if (!map.ContainsKey(file.path))
		{
			currentSize += file.size;
			queue.Add(file);
			map.Add(file.path, true);
			
			// Example: with a maximum of 100 and entries of 60 and 30, adding 50 makes 140. The 60
			// is removed first, leaving 80. The new entry is last, so its own add never evicts it.
			while (!HasEnoughRoom)
			{
				// 一個もないのに必要なサイズが要求サイズの限界を突破したら壊れる
				if (queue.Count <= 1)
				{
					throw new System.Exception("Cache size is too small.");
				}
				Remove(queue[0].path);
			}
			
			return true;
		}
		else
		{
			// Re-adding a known path keeps its file, the one just saved, and re-registers it at the
			// end of the queue with the new size. It returns false.
			Remove(file.path, false);
			Add(file);
			
			return false;
		}
	}
	
	public bool Remove(string path, bool deleteFile = true)
	{
		if (map.ContainsKey(path))
		{
			map.Remove(path);
			// Deletes the file on disk as well as the record, unless told to keep it.
			if (deleteFile)
				RemoveFile(path);
			queue.RemoveAll(
				file =>
			{
				if (file.path == path)
				{
					currentSize -= file.size;
					return true;
				}
				return false;
			});
			return true;
		}
		
		return false;
	}
	
	void RemoveFile(string path)
	{
		Helper.FileUtils.Delete(path);
	}

	#region MonoBehaviour
	void Awake()
	{
		currentSize = 0.0f;
		maxCacheSize = float.MaxValue;
		map = new Dictionary<string, bool>();
		queue = new List<FileInfo>();
		
		// maxCacheSize is still float.MaxValue at this point, so startup registration never evicts
		// anything.
		foreach (var path in Helper.FileUtils.List(RootDir))
		{
			Add(path, Helper.FileUtils.Size(path));
		}

		_instance = this;
		DontDestroyOnLoad(this);
	}
	#endregion

	#region Singleton
	public static StorageObserver Instance
	{
		get
		{
			if (_instance == null)
			{
				var go = new GameObject("StorageObserver");
				DontDestroyOnLoad(go);
				// AddComponent runs Awake immediately, and Awake sets _instance.
				_instance = go.AddComponent<StorageObserver>();
			}
			return _instance;
		}
	}
	static private StorageObserver _instance;
	#endregion
}

}
