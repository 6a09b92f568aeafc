/*
 * Each test starts the Novel or Ending scene through TestHost, drives it with tap, pinch, swipe,
 * hold and click commands, and advances the engine clock with EngineHost steps. It then reads the
 * outcome from singletons, PlayerPrefs, save slots, found objects and the text on screen. The
 * current message id, WordId, shows whether an input moved the story on or left it where it was.
 */
using System.IO;
using Controller;
using Example;
using UnityEngine;
using Xunit;
using static TestHost;

// The novel scene's jobs (input, backlog, side menu, save/load, config) and the ending screen, run as the example joins them.
public class NovelJobsTests
{
	/// <summary>
	/// The id of the message the PseudoGame data holds; 1 is the first line after start, so each
	/// advance adds one.
	/// </summary>
	static int WordId { get { return Singleton<PseudoGame>.Instance.Data.wordId; } }

	[Fact]
	public void PinchHidesTheWindowUntilATapHoldingSkipAdvancesAndAutoMovesOn()
	{
		Start("Novel");
		Do("pinch", "640", "360", "20");
		Assert.False(Shows("Good morning."));
		// The tap that brings the hidden window back does not advance: WordId is still 1 after it.
		Do("tap", "640", "100");
		Assert.True(Shows("Good morning."));
		Assert.Equal(1, WordId);
		// A hold advances by exactly one message, from 1 to 2.
		Do("hold");
		Assert.Equal(2, WordId);
		Singleton<WordTimer>.Instance.AutoPlay = true;
		EngineHost.StepSeconds(8);
		Assert.Equal(3, WordId);
	}

	[Fact]
	public void UpperVerticalSwipeListsPastMessagesAndCloseReturnsToTheWindow()
	{
		Start("Novel");
		Do("tap", "640", "100");
		EngineHost.StepSeconds(1);
		// A swipe starting at y 100 by +300 does not open the backlog; only the one starting at y
		// 600 by -300 below does.
		Do("swipe", "640", "100", "0", "300");
		Assert.False(Singleton<BacklogScreen>.Instance.enabled);
		Do("swipe", "640", "600", "0", "-300");
		// The backlog lists both speakers' names together with their lines, so it includes lines
		// from past messages as well as the current one.
		Assert.True(Shows("【Kotori】") && Shows("This is the second line.") && Shows("【Amane】") && Shows("The room drifts while we talk."));
		Do("click", "CloseButton");
		EngineHost.StepSeconds(1);
		// After closing, the speaker labels of the backlog are gone while the message window still
		// shows the current line.
		Assert.False(Shows("【Kotori】"));
		Assert.True(Shows("The room drifts while we talk."));
	}

	[Fact]
	public void SideMenuAutosavesClosesOnAnOutsideTapAndEachItemDoesItsJob()
	{
		Start("Novel");
		Do("click", "LMenuButton");
		// Opening the side menu alone writes the autosave slot.
		Assert.True(SaveManager.Instance.DoesIndividualSaveExist(SaveManager.AutoSaveLoadNumber));
		Assert.True(Program.Shown(Find("05_SaveButton")));
		// A tap outside closes the menu and is consumed there: WordId stays 1.
		Do("tap", "640", "100");
		Assert.False(Program.Shown(Find("05_SaveButton")));
		Assert.Equal(1, WordId);
		// Each entry pairs a menu item with a check that its job happened; every item gets a fresh
		// Novel start so that the dialog or state left by one item does not affect the next.
		var jobs = new (string item, System.Func<bool> done)[] {
			("01_LifeButton", () => Program.Shown(Find("LifeIndicator"))),
			("02_HideWindowButton", () => !Shows("Good morning.")),
			("03_AutoButton", () => Singleton<WordTimer>.Instance.AutoPlay),
			("04_BacklogButton", () => Shows("【Kotori】")),
			("05_SaveButton", () => Shows("Save") && Find("DataPanel9") != null),
			("06_LoadButton", () => Shows("Load")),
			("07_TitleButton", () => Shows("Do you return to the title?") && Application.loadedLevelName == "Novel"),
			("08_ConfigButton", () => Find("DialogConfig(Clone)") != null),
			("09_SupportButton", () => Find("DialogCredit(Clone)") != null),
			("10_ContactButton", () => Find("DialogSubmitForm(Clone)") != null),
		};
		foreach (var (item, done) in jobs) {
			Start("Novel");
			Do("click", "LMenuButton");
			Do("click", item);
			Assert.True(done(), item);
		}
		// The loop ends with the contact dialog open; Yes there keeps the scene in Novel, unlike
		// Yes on the title dialog below, which loads Title.
		Do("click", "Yes");
		EngineHost.StepSeconds(1);
		Assert.Equal("Novel", Application.loadedLevelName);
		Start("Novel");
		Do("click", "LMenuButton");
		Do("click", "07_TitleButton");
		Do("click", "Yes");
		EngineHost.StepSeconds(1);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void SlotSavedFromTheMenuShowsItsCaptionAndLoadsBackAfterAsking()
	{
		Start("Novel");
		Do("click", "LMenuButton");
		Do("click", "05_SaveButton");
		Do("click", "DataPanel0");
		// The caption holds the slot number 01, a middle field matched by anything, the speaker
		// with the first two lines joined, and an image marker.
		Assert.Matches(@"^\(■ 01 \| .+ \| Kotori Good morning\. This is the second line\. \| \[image\]\)$", Program.Caption(Find("DataPanel0")));
		// Clicking a slot that already holds data asks before overwriting; Cancel keeps the saved
		// data.
		Do("click", "DataPanel0");
		Assert.True(Shows("Would you like to overwrite data #01 ?"));
		Do("click", "Cancel");
		Do("click", "CloseButton");
		Do("tap", "640", "100");
		EngineHost.StepSeconds(1);
		// The story is now at word 2, so a load of the slot saved at word 1 has something to undo.
		Assert.Equal(2, WordId);
		Do("click", "LMenuButton");
		Do("click", "06_LoadButton");
		Do("click", "DataPanel0");
		// Choosing the slot does not load yet; only OK does, after which WordId is back to 1 and
		// the later line is gone.
		Assert.Equal(2, WordId);
		Do("click", "OK");
		EngineHost.StepSeconds(2);
		Assert.Equal(1, WordId);
		Assert.True(Shows("Good morning.") && !Shows("The room drifts while we talk."));
	}

	[Fact]
	public void ConfigSlidersReachSpeedVolumeAndWindowAndResetRestoresDefaults()
	{
		Start("Novel");
		Do("click", "LMenuButton");
		Do("click", "08_ConfigButton");
		var bgm = Singleton<Sounds>.Instance.GetComponent<AudioSource>();
		// The BGM AudioSource starts at the default 0.5, and moving the slider writes the volume
		// at once, here 0.2.
		Assert.Equal(0.5f, bgm.volume, 3);
		Find("0_BGM").GetComponentInChildren<UISlider>().value = 0.2f;
		Assert.Equal(0.2f, bgm.volume, 3);
		Find("4_Message").GetComponentInChildren<UISlider>().value = 1f;
		Find("6_Window").GetComponentInChildren<UISlider>().value = 0.3f;
		UIHost.Click(Find("7_Movie").transform.FindChild("MovieToggle").gameObject);
		Do("click", "CloseButton");
		EngineHost.StepSeconds(1);
		// On close the window transparency is stored in PlayerPrefs and applied as the alpha of
		// the window sprite, 0.3 in both places.
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("WindowTransparency"), 3);
		Assert.Equal(0.3f, Find("WindowImage").GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("MovieEnable"));
		// With the message slider at 1, the next line is fully shown within 0.1 s of the tap.
		Program.Run(new[] { "tap", "640", "100" });
		EngineHost.StepSeconds(0.1f);
		Assert.True(Shows("The room drifts while we talk."));
		Do("click", "LMenuButton");
		Do("click", "08_ConfigButton");
		Do("click", "Reset");
		Do("click", "Yes");
		// Reset confirmed with Yes puts the slider, ConfigCenter and PlayerPrefs back to 0.5
		// together.
		Assert.Equal(0.5f, Find("0_BGM").GetComponentInChildren<UISlider>().value, 3);
		Assert.Equal(0.5f, Singleton<ConfigCenter>.Instance.MessageSpeed, 3);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("BGMVolume"), 3);
	}

	[Fact]
	public void EndingSavesFadesInThanksAndGoesToTitle()
	{
		// Entering the ending writes general.dat, the fade starts fully transparent, and the title
		// button stays hidden until OK is clicked.
		Start(Scenes.Ending);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "general.dat")));
		Assert.Equal(0f, Find("FadeManager").GetComponent<UITexture>().alpha);
		Assert.True(Shows("Thank you for playing!\nWe will post the news when we update to add more contents!"));
		Assert.False(Program.Shown(Find("TitleButton")));
		Do("click", "OK");
		Assert.True(Program.Shown(Find("TitleButton")));
		Do("click", "TitleButton");
		EngineHost.StepSeconds(2);
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
