/*
 * Location whose source is a file under the application's data folder and whose local copy goes
 * into the cache root.
 */
using UnityEngine;

namespace Asset
{
public class LocalLocation : LocationImplement
{
	public LocalLocation(string name)
		:base(name)
	{
	}

	public override string SourceRoot
	{
		get { return "file:///" + Application.dataPath; }
	}

	public override string LocalRoot
	{
		get { return StorageObserver.Instance.RootDir; }
	}
}

}
