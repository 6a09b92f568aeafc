/*
 * Builds the source and local paths for one file name by appending it to roots supplied by
 * subclasses, and derives the lowercase extension.
 */
using System;
using UnityEngine;

namespace Asset
{
public abstract class LocationImplement : Location
{
	string fileName;

	#region Location
	public abstract string SourceRoot { get; }
	public abstract string LocalRoot { get; }

	public string SourceURI
	{
		get { return SourceRoot + "/" + fileName; }
	}

	public string LocalPath
	{
		get { return LocalRoot + "/" + fileName; }
	}

	public string ExtName
	{
		get
		{
			// For example, "Bg.PNG" gives "png", "a.tar.gz" gives "gz", and a name with no dot
			// gives an empty string.
			var dotIndex = fileName.LastIndexOf(".");
			if (dotIndex >= 0)
			{
				return fileName.Substring(dotIndex + 1).ToLower();
			}
			else
			{
				return string.Empty;
			}
		}
	}
	#endregion

	public LocationImplement(string name)
	{
		fileName = name;

		// This is the same directory that StorageObserver uses as its RootDir.
		var dir = Application.persistentDataPath + "/cache";
		Helper.FileUtils.MkPath(dir);
	}
}

}
