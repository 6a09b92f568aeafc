using System.IO;
using Asset;
using UnityEngine;
using Xunit;

// The download cache: pictures come from their location into the cache, and the oldest go when it is full.
public class AssetTests
{
	[Fact]
	public void CacheDeletesTheOldestDownloadsPastItsMaximum()
	{
		TestHost.Fresh();
		var cache = Path.Combine(Application.persistentDataPath, "cache");
		StorageObserver.Instance.MaxCacheSize = 2500;
		var names = new[] { "a.png", "b.png", "c.png" };
		foreach (var name in names)
		{
			File.WriteAllBytes(Path.Combine(Application.dataPath, name), new byte[1000]);
			var picture = new AssetCounter<Picture>(new Picture(), new LocalLocation(name));
			bool done = false;
			picture.Download(() => done = true);
			TestHost.StepUntil(() => done);
			Assert.True(picture.IsOnLocal);
		}
		Assert.False(File.Exists(Path.Combine(cache, "a.png")));
		Assert.True(File.Exists(Path.Combine(cache, "b.png")));
		Assert.True(File.Exists(Path.Combine(cache, "c.png")));
		Assert.False(StorageObserver.Instance.Remove(cache + "/a.png"));
	}
}
