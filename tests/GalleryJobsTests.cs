using System.IO;
using System.Linq;
using System.Xml;
using Controller;
using Example;
using NovelUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

// The gallery scene and its album, and the newer screens, run as the example's builders join them.
public class GalleryJobsTests
{
	[Fact]
	public void StoryUnlocksTheGridWhoseCGOpensZoomsAndClosesAndSpecialsComeFromTheServer()
	{
		Start("Novel");
		// A special CG the server does not have comes before the one it serves.
		var collection = Resources.Load<TextAsset>("Collection/collection").text;
		EngineHost.RegisterPrefab("Collection/collection", new TextAsset(collection.Replace("<image thumbnail=\"street\" src=\"street.png\"/>", "<image thumbnail=\"street\" src=\"gone.png\"/><image thumbnail=\"street\" src=\"street.png\"/>")));
		// The special list is kept for a day in the process; each load here fetches it afresh.
		var containerInstance = typeof(Gallery.SPContentsContainer).GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
		// An icon that fails to come is not stored.
		var icon = Path.Combine(System.AppContext.BaseDirectory, "server/static/novel/api/special/icon1.png");
		File.Move(icon, icon + ".away");
		try {
			containerInstance.SetValue(null, null);
			Application.LoadLevel("Gallery");
			EngineHost.StepSeconds(1);
		} finally {
			File.Move(icon + ".away", icon);
		}
		Assert.False(ES2.Exists("icon1.png"));
		// The movie tab opened as the list comes in places each entry once, when its icon has come.
		containerInstance.SetValue(null, null);
		Application.LoadLevel("Gallery");
		StepUntil(() => Gallery.SPContentsContainer.Instance.SpecialDataList != null);
		Do("click", "SpecialButton");
		StepUntil(() => ES2.Exists("icon1.png") && File.Exists(Application.persistentDataPath + "/cache/street.png"));
		EngineHost.Step();
		Assert.Single(Program.Objects(), o => o.name == "SPContent000");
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
		// The stored special CG opens at its own page, and Close closes it.
		Do("click", "003");
		Assert.NotNull(Find("CGTextureItem000").GetComponent<UITexture>().mainTexture);
		Do("click", "CloseButton");
		Assert.Null(Find("CGViewUnit(Clone)"));
		Do("click", "SpecialButton");
		Assert.Equal("Special 1", Find("SpDescLabel").GetComponent<UILabel>().text);
		Assert.NotNull(Find("SpIcon").GetComponent<UITexture>().mainTexture);
	}

	// An image of the gallery shown in the story unlocks its CG variant or movie, and the unlocks are stored.
	[Fact]
	public void ShownGalleryImagesUnlockTheirAlbumEntries()
	{
		Fresh();
		var album = AlbumManager.Instance;
		var doc = new XmlDocument();
		doc.LoadXml("<collection><gallery>"
			+ "<imagearray thumbnail='kot'><image object='Gallery_KOT_00' image='001'/><image object='Gallery_KOT_00' image='002'/></imagearray>"
			+ "<imagearray thumbnail='age'><image object='Gallery_AGE_01' image='001'/></imagearray>"
			+ "<movie object='Opening' image='op'/></gallery></collection>");
		new Extra.Collection.Gallery(doc.GetElementsByTagName("gallery")[0]).Register();

		Assert.False(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, string.Empty));
		Extra.Collection.Gallery.Unlock("Gallery_KOT_00", "002");
		Extra.Collection.Gallery.Unlock("room", "001");
		Extra.Collection.Gallery.Unlock("Gallery_KOT_00", "002");
		// One variant opens the CG in the grid; the viewer shows only the variants seen.
		Assert.True(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, string.Empty));
		Assert.True(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, "Gallery_KOT_00:002"));
		Assert.False(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, "Gallery_KOT_00:001"));
		Assert.False(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 1, string.Empty));
		Extra.Collection.Gallery.Unlock("Opening", "op");
		Assert.True(album.IsUnlocked(AlbumManager.AlbumUnlockTypeMovieKey, 0, null));

		new SaveManager();
		Assert.Equal(new[] { "0 Gallery_KOT_00:002" }, album.UnlockedCgs);
		Assert.Equal(new[] { 0 }, album.UnlockedMovies);
	}

	[Fact]
	public void RouteButtonsFollowProgressPassportsAndEnteredScenarios()
	{
		// Six messages read in a scenario named for Kotori's route, of the 8208 that make 100%.
		Start("Novel", 1.5f, () => EngineHost.RegisterPrefab("Scenarios/script", new TextAsset("<novel><scenarios><scenario id='1' name='kot_001'>"
			+ string.Concat(Enumerable.Range(1, 6).Select(i => "<word id='" + i + "'>" + i + "</word>")) + "</scenario></scenarios></novel>")));
		for (int i = 0; i < 8; i++) Do("tap", "640", "500");
		RouteSelectPanel.ProgressLimit = 5;
		SaveManager.Instance.nonConsumableItems.Add("passport0");
		Application.LoadLevel("RouteSelect");
		EngineHost.StepSeconds(0.5f);
		Assert.Equal("0.1%", Find("kotori").transform.FindChild("Progress").GetComponent<Text>().text);
		Assert.Equal("0.0%", Find("amane").transform.FindChild("Progress").GetComponent<Text>().text);
		var routes = new[] { "kotori", "amane", "ageha", "twins" };
		string State(string route)
		{
			var b = Find(route);
			if (b.GetComponent<Image>().sprite.name == "locked") return "locked";
			if (Program.Active(b.transform.FindChild("Shop").gameObject)) return "not bought";
			return b.GetComponent<Button>().interactable ? "playable" : "bought";
		}
		Assert.Equal(new[] { "bought", "not bought", "locked", "locked" }, routes.Select(State));
		Assert.False(Program.Active(Find("ageha").transform.FindChild("Name").gameObject));
		Assert.True(Find("wh").GetComponent<Button>().interactable);
		Assert.False(Find("jc").GetComponent<Button>().interactable);

		// A route not bought opens the shop; what is bought and entered there shows once it closes.
		Do("click", "amane");
		Assert.Equal("Shop", Find("TitleText").GetComponent<Text>().text);
		SaveManager.Instance.nonConsumableItems.Add("passport1");
		BRALANOProgressUtil.StepIn("co2_001");
		Do("click", "CloseButton");
		Assert.Equal(new[] { "playable", "playable", "locked", "locked" }, routes.Select(State));
		Assert.False(UIHost.Click(Find("ageha")));
	}

	[Fact]
	public void PlayableRouteStartsTheNovelAtItsNamedScenario()
	{
		Start("RouteSelect", 0.5f, () => { RouteSelectPanel.ProgressLimit = 2; BRALANOProgressUtil.StepIn("co1_011"); });
		Assert.False(Find("fc").GetComponent<Button>().interactable);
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
		// Skip moves the story on up to the choice; the pick that ends it goes on from there.
		Do("click", "SkipButton");
		EngineHost.StepSeconds(5);
		Assert.Equal(2, Singleton<SelectController>.Instance.transform.childCount);
		Do("tap", "640", "400");
		EngineHost.StepSeconds(2);
		Assert.True(Shows("To the park, then."));
		EngineHost.StepSeconds(5);
		Assert.True(Shows("To the park, then."));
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
		Assert.StartsWith("Thank you for playing!\r\n\r\nAdditional heroines", Find("Message").GetComponent<Text>().text);
		Assert.True(Find("ShopButton") != null && Find("WaitForUpdateText") == null);
	}
}
