using System;
using System.IO;
using System.Linq;
using Controller;
using Example;
using LanmeTia;
using NovelUI;
using UnityEngine;
using Xunit;

// The opening scenes as the example joins them: splash download, movie, title and tutorial, against the server stand-in.
public class OpeningTests
{
	const string Ask = "Initial contents download is starting. The total download size is about 50MB. Continue?";

	static void Start(string scene, Action before = null)
	{
		EngineHost.Reset();
		EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("opening-").FullName;
		Scenes.RegisterAll();
		before?.Invoke();
		BaseNovelController.Load = BaseNovelController.Jump = false;
		Application.LoadLevel(scene);
		EngineHost.StepSeconds(0.1f);
	}

	static void Click(string name)
	{
		Program.Run(new[] { "click", name });
		EngineHost.StepSeconds(0.5f);
	}

	static bool Shows(string text)
	{
		return Program.Objects().Any(o => Program.Shown(o) && o.GetComponent<UILabel>()?.text == text);
	}

	static string Dot(int i) { return GameObject.Find("TutorialDot" + i.ToString("D2")).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void SplashAsksDownloadsRetriesAfterANetworkErrorAndNextGoesStraightToMovie()
	{
		Start("Splash");
		Assert.True(Shows("Application binary is broken! Re-install or report us from store!"));
		Click("OK");
		TestServer.StepUntil(() => Shows(Ask));
		var readme = Path.Combine(AppContext.BaseDirectory, "server/static/novel/api/contents/1/bundle_android/readme.txt");
		File.Move(readme, readme + ".away");
		try {
			Click("OK");
			TestServer.StepUntil(() => Shows("A network error has occured. Please retry after connection has been restored. Download will be resumed."));
		} finally {
			File.Move(readme + ".away", readme);
		}
		Click("OK");
		TestServer.StepUntil(() => Shows(Ask));
		Click("OK");
		TestServer.StepUntil(() => Shows("Complete!"));
		Assert.Equal(1f, GameObject.Find("Progress Bar").GetComponent<UIProgressBar>().value);
		Assert.Equal("128", GameObject.Find("TotalLabel").GetComponent<UILabel>().text);
		Assert.Equal(File.ReadAllBytes(readme), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Assets/readme.txt")));
		TestServer.StepUntil(() => Application.loadedLevelName == "Movie");

		Application.LoadLevel("Splash");
		TestServer.StepUntil(() => Shows(Ask) || Application.loadedLevelName != "Splash");
		Assert.NotEqual("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void MoviePlaysTheOpeningThenLoadsTitle()
	{
		Handheld.playedMovies.Clear();
		Start("Movie");
		EngineHost.StepSeconds(0.5f);
		Assert.Equal(new[] { "op_low.mp4" }, Handheld.playedMovies);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void TitleStoresTheStartAnswerShowsNewsDeletesAnOldCacheAndShowsTheAlarm()
	{
		string index = null;
		Start("Title", () => {
			index = Path.Combine(Application.persistentDataPath, "cache/xml/android/index.xml");
			Directory.CreateDirectory(Path.GetDirectoryName(index));
			File.WriteAllBytes(index, new byte[305]);
			ES2.Save(DateTime.Now.AddHours(1).ToBinary(), AlarmPanel.AlarmSetFlagTag);
		});
		TestServer.StepUntil(() => Shows("Welcome to the test server."));
		Assert.Equal(7, RouteSelectPanel.ProgressLimit);
		Assert.Equal("Welcome to the test server.", NovelAPI.CachedDataStart.news);
		Assert.False(File.Exists(index));
		Assert.True(Shows(LULocalization.Get("cache_delete")));
		Assert.NotNull(GameObject.Find("AlarmIcon"));
		Click("GalleryButton");
		EngineHost.StepSeconds(1.5f);
		Assert.Equal("Gallery", Application.loadedLevelName);
	}

	[Fact]
	public void TitleNewGameGoesToNovelAndLoadResumesTheChosenSlot()
	{
		Start("Novel");
		EngineHost.StepSeconds(1);
		Program.Run(new[] { "tap", "640", "500" });
		EngineHost.StepSeconds(1);
		int word = Singleton<PseudoGame>.Instance.Data.wordId;
		SaveManager.Instance.SaveIndividualData(3);
		for (int i = 0; i < 10 && word == Singleton<PseudoGame>.Instance.Data.wordId; i++) {
			Program.Run(new[] { "tap", "640", "500" });
			EngineHost.StepSeconds(1);
		}
		Application.LoadLevel("Title");
		EngineHost.StepSeconds(0.5f);
		Assert.Null(GameObject.Find("AlarmIcon"));
		Click("Load");
		Click("DataPanel3");
		Click("OK");
		EngineHost.StepSeconds(1.5f);
		Assert.Equal("Novel", Application.loadedLevelName);
		Assert.Equal(word, Singleton<PseudoGame>.Instance.Data.wordId);

		Application.LoadLevel("Title");
		EngineHost.StepSeconds(0.5f);
		Click("Start");
		EngineHost.StepSeconds(1.5f);
		Assert.Equal("Novel", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPagesForwardAndBackWithItsDots()
	{
		foreach (var android in new[] { false, true }) {
			Start("Title");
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
			view.MoveRelative(new Vector3(-656 * (pages - 1), 0, 0));
			view.GetComponentInChildren<UICenterOnChild>().Recenter();
			EngineHost.Step();
			Assert.Equal("dot1", Dot(pages - 1));
			// A drag on past the last page, before it springs back.
			view.MoveRelative(new Vector3(-700, 0, 0));
			EngineHost.Step();
			Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception"));
		}
	}
}
