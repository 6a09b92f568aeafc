/*
 * Location whose source root comes from the general config's asset download root and whose local
 * copy goes into the cache root.
 */
using UnityEngine;

namespace Asset
{
public class RemoteLocation : LocationImplement
{
	public RemoteLocation(string name)
		:base(name)
	{
	}

	public override string SourceRoot
	{
		get { return GeneralConfig.Instance.AssetDownloadSourceRoot; }
	}

	public override string LocalRoot
	{
		get { return StorageObserver.Instance.RootDir; }
	}
}

}
