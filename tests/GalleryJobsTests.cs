using System.IO;
using System.Linq;
using Controller;
using Example;
using NovelUI;
using UnityEngine;
using Xunit;

// The gallery scene, the asset cache and the newer screens, run as the example's builders join them.
public class GalleryJobsTests
{
	static void Start(string scene)
	{
		EngineHost.Reset();
		EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("gallery-").FullName;
		Scenes.RegisterAll();
		BaseNovelController.Load = BaseNovelController.Jump = false;
		SaveManager.Instance.nonConsumableItems.Clear();
		AlbumManager.Instance.InitUnlockedCGList();
		Application.LoadLevel(scene);
		EngineHost.StepSeconds(1.5f);
	}

	static void Do(params string[] command)
	{
		Program.Run(command);
		EngineHost.StepSeconds(1f);
	}

	static GameObject Find(string name) { return Program.Objects().LastOrDefault(o => o.name == name && Program.Active(o)); }

	[Fact]
	public void StoryUnlocksTheGridWhoseCGOpensZoomsAndClosesAndSpecialsComeFromTheServer()
	{
		Start("Novel");
		// The special list is kept for a day in the process; this run fetches it afresh.
		typeof(Gallery.SPContentsContainer).GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		Application.LoadLevel("Gallery");
		TestServer.StepUntil(() => ES2.Exists("icon1.png") && File.Exists(Application.persistentDataPath + "/cache/street.png"));
		Do("click", "EventButton");
		// The room was shown: its CG has a thumbnail and opens; the girl's is still locked.
		Assert.NotNull(Find("000").GetComponent<UITexture>().mainTexture);
		Assert.Null(Find("001").GetComponent<UITexture>().mainTexture);
		Do("click", "001");
		Assert.Null(Find("CGViewUnit(Clone)"));
		Do("click", "000");
		Assert.NotNull(Find("CGTextureItem000").GetComponent<UITexture>().mainTexture);
		Do("click", "ZoomButton");
		Assert.NotNull(Find("DiffView(Clone)"));
		Do("click", "DiffView(Clone)");
		Assert.Null(Find("DiffView(Clone)"));
		Do("click", "CloseButton");
		Assert.Null(Find("CGViewUnit(Clone)"));

		// Sharing unlocks the special CGs for good; the movie tab lists the server's specials.
		Do("click", "FbButton");
		Assert.True(new SaveManager().IsSPCGUnlocked());
		Do("click", "SpecialButton");
		Assert.Equal("Special 1", Find("SpDescLabel").GetComponent<UILabel>().text);
		Assert.NotNull(Find("SpIcon").GetComponent<UITexture>().mainTexture);
	}

	[Fact]
	public void PlayableRouteStartsTheNovelAtItsNamedScenario()
	{
		Start("RouteSelect");
		RouteSelectPanel.ProgressLimit = 2;
		BRALANOProgressUtil.StepIn("co1_011");
		Application.LoadLevel("RouteSelect");
		EngineHost.StepSeconds(0.5f);
		Assert.False(Find("fc").GetComponent<UnityEngine.UI.Button>().interactable);
		Do("click", "jc");
		Do("click", "OK");
		EngineHost.StepSeconds(2f);
		Assert.Equal("Novel", Application.loadedLevelName);
		Assert.Equal(2, Singleton<PseudoGame>.Instance.Data.scenarioId);
		BaseNovelController.Jump = false;
	}

	[Fact]
	public void MenuPanelSavesThroughTheSlotListAndReachesTheController()
	{
		Start("Novel");
		Do("click", "MenuButton");
		Do("click", "SaveButton");
		Do("click", "SaveDataItem(Clone)");
		Do("click", "OK");
		Assert.True(SaveManager.Instance.IsIndividualDataExist(SaveManager.SaveSlotNumber - 1));
		Do("click", "CloseButton");
		Assert.Null(Find("SaveLoadPanel(Clone)"));
		Do("click", "AutoButton");
		Assert.True(Singleton<WordTimer>.Instance.AutoPlay);
	}

	[Fact]
	public void EndOfContentPanelPicksItsMessageFromProgressAndPassports()
	{
		Start("Title");
		RouteSelectPanel.ProgressLimit = 7;
		Application.LoadLevel("WaitForUpdate");
		EngineHost.StepSeconds(1f);
		Assert.StartsWith("Thank you for playing!\r\n\r\nAdditional heroines", Find("Message").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(Find("ShopButton") != null && Find("WaitForUpdateText") == null);
	}
}
