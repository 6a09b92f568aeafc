/*
 * Exercises the download cache through TestHost, which each test resets with Fresh and then steps
 * until a completion callback fires, so the outcome is checked only after each download has ended.
 */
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
		// Each file is 1000 bytes, so the limit holds two of them; the third brings the total to
		// 3000 and a.png, downloaded first, is the one deleted.
		StorageObserver.Instance.MaxCacheSize = 2500;
		foreach (var name in new[] { "a.png", "b.png", "c.png" })
		{
			File.WriteAllBytes(Path.Combine(Application.dataPath, name), new byte[1000]);
			var picture = new AssetCounter<Picture>(new Picture(), new LocalLocation(name));
			bool done = false;
			picture.Download(() => done = true);
			// Waiting for each download before starting the next fixes their order, which decides
			// which file counts as oldest.
			TestHost.StepUntil(() => done);
			Assert.True(picture.IsOnLocal);
		}
		Assert.False(File.Exists(Path.Combine(cache, "a.png")));
		Assert.True(File.Exists(Path.Combine(cache, "b.png")));
		Assert.True(File.Exists(Path.Combine(cache, "c.png")));
		// The observer answers false for a.png because it was already evicted.
		Assert.False(StorageObserver.Instance.Remove(cache + "/a.png"));

		// Two downloads of the same file at once: the second one registered keeps the file.
		var twice = new[] { new Picture(), new Picture() };
		int ended = 0;
		foreach (var picture in twice)
		{
			picture.Location = new LocalLocation("c.png");
			picture.Download(() => ended++);
		}
		// Both callbacks must run before ended reaches 2.
		TestHost.StepUntil(() => ended == 2);
		Assert.True(File.Exists(Path.Combine(cache, "c.png")));
	}

	[Fact]
	public void AMultiPictureWithAPartThatFailsToDownloadStillEndsItsDownload()
	{
		TestHost.Fresh();
		File.WriteAllBytes(Path.Combine(Application.dataPath, "here.png"), new byte[10]);
		var multi = new MultiPicture();
		multi.AddPicture(new AssetCounter<TextureInterface>(new Picture(), new LocalLocation("here.png")));
		multi.AddPicture(new AssetCounter<TextureInterface>(new Picture(), new LocalLocation("missing.png")));
		bool done = false;
		multi.Download(() => done = true);
		TestHost.StepUntil(() => done);
		// Since missing.png never arrives, the whole multi-picture is not on local.
		Assert.False(multi.IsOnLocal);
	}
}
