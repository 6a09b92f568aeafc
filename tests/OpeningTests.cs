using System;
using System.IO;
using Controller;
using Example;
using LanmeTia;
using UnityEngine;
using Xunit;
using static TestHost;

// The opening scenes as the example joins them: splash download, movie, title and tutorial, against the server stand-in.
public class OpeningTests
{
	/// <summary>
	/// The exact prompt text; the splash test waits for it three times.
	/// </summary>
	const string Ask = "Initial contents download is starting. The total download size is about 50MB. Continue?";

	/// <summary>
	/// Reads the sprite of a tutorial dot by two-digit index, so Dot(3) finds TutorialDot03; per
	/// the assertions the current page shows dot1 and the others dot0.
	/// </summary>
	static string Dot(int i) { return GameObject.Find("TutorialDot" + i.ToString("D2")).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void SplashAsksDownloadsRetriesAfterANetworkErrorAndNextGoesStraightToMovie()
	{
		// A file of an earlier start cut short is fetched again.
		Start("Splash", 0.1f, () => {
			// A cut readme is planted before the splash runs; after the download it must be
			// replaced by the server's copy.
			Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Assets"));
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "Assets/readme.txt"), "cut");
		});
		// In this setup the splash opens with the broken-binary alert, and OK on it leads on to
		// the download prompt.
		Assert.True(Shows("Application binary is broken! Re-install or report us from store!"));
		Do("click", "OK");
		StepUntil(() => Shows(Ask));
		var readme = Path.Combine(AppContext.BaseDirectory, "server/static/novel/api/contents/1/bundle_android/readme.txt");
		File.Move(readme, readme + ".away");
		try {
			Do("click", "OK");
			StepUntil(() => Shows("A network error has occured. Please retry after connection has been restored. Download will be resumed."));
		} finally {
			File.Move(readme + ".away", readme);
		}
		// OK on the error goes back to the prompt, and the second OK completes the download.
		Do("click", "OK");
		StepUntil(() => Shows(Ask));
		Do("click", "OK");
		StepUntil(() => Shows("Complete!"));
		Assert.Equal(1f, GameObject.Find("Progress Bar").GetComponent<UIProgressBar>().value);
		// When the download completes, the progress bar is full, the total reads 128, and the
		// local readme equals the server's file byte for byte.
		Assert.Equal("128", GameObject.Find("TotalLabel").GetComponent<UILabel>().text);
		Assert.Equal(File.ReadAllBytes(readme), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Assets/readme.txt")));
		StepUntil(() => Application.loadedLevelName == "Movie");

		// The next start, on the same data, goes straight to the movie.
		EngineHost.Reset();
		Scenes.RegisterAll();
		Application.LoadLevel("Splash");
		// Waits for either outcome, so a prompt that comes back fails the assertion instead of the
		// wait never ending.
		StepUntil(() => Shows(Ask) || Application.loadedLevelName == "Movie");
		Assert.Equal("Movie", Application.loadedLevelName);
	}

	[Fact]
	public void MoviePlaysTheOpeningThenLoadsTitle()
	{
		// The played-movie list is static, so it is cleared first to keep plays from earlier tests
		// out of the check.
		Handheld.playedMovies.Clear();
		Start("Movie", 0.1f);
		EngineHost.StepSeconds(0.5f);
		Assert.Equal(new[] { "op_low.mp4" }, Handheld.playedMovies);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void TitleStoresTheStartAnswerShowsNewsDeletesAnOldCacheAndShowsTheAlarm()
	{
		string index = null;
		// The setup plants a 305-byte cache index and an alarm time one hour ahead before the
		// title starts.
		Start("Title", 0.1f, () => {
			index = Path.Combine(Application.persistentDataPath, "cache/xml/android/index.xml");
			Directory.CreateDirectory(Path.GetDirectoryName(index));
			File.WriteAllBytes(index, new byte[305]);
			ES2.Save(DateTime.Now.AddHours(1).ToBinary(), AlarmPanel.AlarmSetFlagTag);
		});
		StepUntil(() => Shows("Welcome to the test server."));
		// The start answer built from data.json sets ProgressLimit to 7 and is cached with its
		// news text.
		Assert.Equal(7, RouteSelectPanel.ProgressLimit);
		Assert.Equal("Welcome to the test server.", NovelAPI.CachedDataStart.news);
		// The planted index is deleted and the cache_delete message is shown for it.
		Assert.False(File.Exists(index));
		Assert.True(Shows(LULocalization.Get("cache_delete")));
		Assert.NotNull(GameObject.Find("AlarmIcon"));
		Do("click", "GalleryButton");
		EngineHost.StepSeconds(1.5f);
		Assert.Equal("Gallery", Application.loadedLevelName);
	}

	[Fact]
	public void TitleNewGameGoesToNovelAndLoadResumesTheChosenSlot()
	{
		Start("Novel", 1.1f);
		Program.Run(new[] { "tap", "640", "500" });
		EngineHost.StepSeconds(1);
		int word = Singleton<PseudoGame>.Instance.Data.wordId;
		// Slot 3 holds the word reached after one tap; up to ten more taps then move the story
		// past it, so a later load has to change WordId back.
		SaveManager.Instance.SaveIndividualData(3);
		for (int i = 0; i < 10 && word == Singleton<PseudoGame>.Instance.Data.wordId; i++) {
			Program.Run(new[] { "tap", "640", "500" });
			EngineHost.StepSeconds(1);
		}
		Application.LoadLevel("Title");
		EngineHost.StepSeconds(0.5f);
		// This test sets no alarm flag, so the title shows no alarm icon.
		Assert.Null(GameObject.Find("AlarmIcon"));
		Do("click", "Load");
		Do("click", "DataPanel3");
		Do("click", "OK");
		EngineHost.StepSeconds(1.5f);
		Assert.Equal("Novel", Application.loadedLevelName);
		Assert.Equal(word, Singleton<PseudoGame>.Instance.Data.wordId);

		Application.LoadLevel("Title");
		EngineHost.StepSeconds(0.5f);
		Do("click", "Start");
		EngineHost.StepSeconds(1.5f);
		Assert.Equal("Novel", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPagesForwardAndBackWithItsDots()
	{
		// Android shows 3 tutorial pages and other platforms 12; the platform is set after the
		// title start and before the dialog opens.
		foreach (var android in new[] { false, true }) {
			// Once the title's start answer is in, so that no answer lands between the drags.
			Start("Title", 0.1f);
			StepUntil(() => Shows("Welcome to the test server."));
			EngineHost.Platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
			var window = Singleton<TempWindowController>.Instance.TutorialDialog();
			EngineHost.Step();
			int pages = android ? 3 : 12;
			Assert.Equal(pages, window.transform.FindChild("Grid").childCount);
			Assert.Equal("dot1", Dot(0));
			var view = window.GetComponentInChildren<UIScrollView>();
			// A drag by a page and more, then the grid centres the nearest page.
			foreach (var move in new[] { -700f, -700f, 700f }) {
				view.MoveRelative(new Vector3(move, 0, 0));
				view.GetComponentInChildren<UICenterOnChild>().Recenter();
				EngineHost.Step();
			}
			Assert.Equal(new[] { "dot0", "dot1", "dot0" }, new[] { Dot(0), Dot(1), Dot(2) });
			// From page 1, a drag of 656 × (pages − 1), e.g. 1312 with 3 pages, goes beyond the
			// last page, and Recenter settles on the last one.
			view.MoveRelative(new Vector3(-656 * (pages - 1), 0, 0));
			view.GetComponentInChildren<UICenterOnChild>().Recenter();
			EngineHost.Step();
			Assert.Equal("dot1", Dot(pages - 1));
			// A drag on past the last page, before it springs back.
			view.MoveRelative(new Vector3(-700, 0, 0));
			EngineHost.Step();
			// A drag past the last page, stepped before any recentre, must log no exception.
			Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception"));
		}
	}
}
