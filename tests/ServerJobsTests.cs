using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Controller;
using Example;
using LanmeTia;
using NovelUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs that go through the server stand-in (life and daily bonus, presents, support form, resume, alarm, shop), run as the
// example joins them.
public class ServerJobsTests
{
	const string Api = "http://novel-api.example/novel/api/";

	// A first start of the game in that scene.
	static void Start(string scene)
	{
		EngineHost.Reset();
		EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("serverjobs-").FullName;
		typeof(SaveManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Scenes.RegisterAll();
		BaseNovelController.Load = BaseNovelController.Jump = false;
		Application.LoadLevel(scene);
		TestServer.StepUntil(() => EngineHost.Log.Any(l => l.StartsWith("New Present Arrival")));
	}

	static GameObject Find(string name) { return Program.Objects().LastOrDefault(o => o.name == name && Program.Active(o)); }

	// Clicks the object of that name, or else the shown button of that caption, as the example does.
	static void Click(string name)
	{
		Program.Run(new[] { "click", name });
		EngineHost.StepSeconds(0.5f);
	}

	static bool Shows(string text)
	{
		return Program.Objects().Any(o => Program.Shown(o) && (o.GetComponent<UILabel>()?.text ?? o.GetComponent<Text>()?.text) == text);
	}

	static int Life { get { return SaveManager.Instance.GetCurrentLife(); } }

	// With the API out of reach (a path the server does not serve) until the end of act.
	static void Unreachable(Action act)
	{
		NovelAPI.Init("http://novel-api.example/novel/none/", SaveManager.Instance.User_ID, "1", 1);
		try { act(); } finally { NovelAPI.Init(Api, SaveManager.Instance.User_ID, "1", 1); }
	}

	[Fact]
	public void DailyBonusFlightPlaysToTheDrawnScoreAddsItAndTheOffersOpen()
	{
		Start("Novel");
		Click("LMenuButton");
		Click("01_LifeButton");
		Assert.Equal("0", Find("LifeIndicator").GetComponent<UILabel>().text);
		var scores = Find("LifePointDialog(Clone)").GetComponent<LifePointDialog>().scoreArray;
		Click("GetPointButton_1");
		TestServer.StepUntil(() => Find("CloudRistrictPanel") != null);
		int score = Life, index = Array.IndexOf(scores, score);
		Assert.True(index > 0);
		Click("DialogButton");
		TestServer.StepUntil(() => Shows("You've got " + score + " Wings!"));
		Assert.InRange(Find("NeedleSprite").transform.localRotation.eulerAngles.z, 360 - index * 30 - 1, 360 - index * 30);
		Click("OK");
		Assert.Null(Find("CloudRistrictPanel"));

		Click("LMenuButton");
		Click("01_LifeButton");
		Assert.Equal(score.ToString(), Find("LifeIndicator").GetComponent<UILabel>().text);
		Assert.EndsWith(" later", Find("GetPointButton_1").GetComponentInChildren<UILabel>().text);
		SaveManager.Instance.tapjoyState = SaveManager.TapjoyConnectInfo.Sent;
		TapjoyPlugin.Calls.Clear();
		Click("PointGetWallButton");
		Assert.Equal(new[] { "ShowOffers" }, TapjoyPlugin.Calls);
		LifePointDialog.OfferOpenFunc("Deeplink")();
		Assert.Contains("OpenURL http://novel.example/novel/api/webview/deeplink.php?novel_id=1&secret=" + SaveManager.Instance.User_ID + "&version=84", EngineHost.Log);
	}

	[Fact]
	public void DailyBonusRefusesAServerTimeOffTheDeviceDayAndRetriesAfterANetworkError()
	{
		Start("Novel");
		Click("LMenuButton");
		Click("01_LifeButton");
		StubServer.Server.ClockOffset = TimeSpan.FromDays(2);
		try {
			Click("GetPointButton_1");
			TestServer.StepUntil(() => Shows("The time of your device is illegal. Please correct it."));
		} finally { StubServer.Server.ClockOffset = TimeSpan.Zero; }
		Click("OK");
		Assert.Equal(0, Life);

		Unreachable(() => {
			Click("GetPointButton_1");
			TestServer.StepUntil(() => Shows("Failed to access the server. Retry?"));
		});
		Click("Yes");
		TestServer.StepUntil(() => Find("CloudRistrictPanel") != null);
		Assert.True(Life >= 100);
	}

	[Fact]
	public void PresentsOfEveryAnswerQueueOnceShowTheirDialogAndRaiseSinceId()
	{
		Start("Title");
		Singleton<TempWindowController>.Instance.ShowLifeDialog();
		EngineHost.StepSeconds(0.5f);
		EngineHost.SendMessageToAll("OnApplicationFocus", true);
		TestServer.StepUntil(() => Shows("A present for you: 100 points!"));
		Assert.Equal(100, Life);
		Assert.Equal(1, NovelAPI.sinceID);
		Click("OK");
		EngineHost.SendMessageToAll("OnApplicationFocus", true);
		EngineHost.StepSeconds(1f);
		Assert.False(Shows("A present for you: 100 points!"));
		Assert.Equal(100, Life);
	}

	[Fact]
	public void SupportFormChecksItsFieldsAsksSendsAndThanksOrReportsTheNetworkError()
	{
		Start("Novel");
		Click("LMenuButton");
		Click("10_ContactButton");
		Click("SendButton");
		Assert.True(Shows("Mail Address is empty."));
		Click("OK");
		Find("Mail address").GetComponent<UILabel>().text = "player@example.com";
		Click("SendButton");
		Assert.True(Shows("Message Body is empty."));
		Click("OK");
		Find("Body").GetComponent<UILabel>().text = "Hello";
		Click("SendButton");
		Assert.True(Shows("Do you send the message to support?"));
		Click("OK");
		TestServer.StepUntil(() => Shows("The message has been sent. Thank you for your cooperation."));
		Click("OK");
		Assert.Null(Find("DialogSubmitForm(Clone)"));

		Click("LMenuButton");
		Click("10_ContactButton");
		Find("Mail address").GetComponent<UILabel>().text = "player@example.com";
		Find("Body").GetComponent<UILabel>().text = "Hello";
		Click("SendButton");
		Unreachable(() => {
			Click("OK");
			TestServer.StepUntil(() => Shows("Network Connection Error"));
		});
	}

	[Fact]
	public void PauseAutosavesAndResumeShowsTheQueuedPresent()
	{
		Start("Novel");
		Program.Run(new[] { "pause" });
		Assert.True(SaveManager.Instance.DoesIndividualSaveExist(SaveManager.AutoSaveLoadNumber));
		Program.Run(new[] { "resume" });
		TestServer.StepUntil(() => Shows("A present for you: 100 points!"));
		Assert.Equal(100, Life);
	}

	[Fact]
	public void AlarmPanelSetsTheChosenTimeAndVoiceKeepsItLockedAndResets()
	{
		Start("Title");
		var now = DateTime.Now;
		Click("AlarmButton");
		Find("VoiceSelection").GetComponent<uLUUI.uLUUIScrollSnap>().MoveToPageIndex(2);
		Find("HourSelection").GetComponent<uLUUI.uLUUIScrollSnap>().MoveToPageIndex(now.Hour);
		Find("MinuteSelection").GetComponent<uLUUI.uLUUIScrollSnap>().MoveToPageIndex(now.Minute / 5);
		Click("SetButton");
		Click("OK");
		// A time that has come today rings tomorrow.
		var at = now.Date.AddDays(1).AddHours(now.Hour).AddMinutes(now.Minute / 5 * 5);
		Assert.Equal(at, Alarm.Instance.Time);
		Assert.Equal("Wake up!", Alarm.Instance.Message);
		Assert.Equal("alarm_voice02.wav", Alarm.Instance.SoundFile);
		Assert.Equal("alarm_button1", Find("AlarmButton").GetComponent<Image>().sprite.name);
		Assert.NotNull(Find("AlarmIcon"));
		Click("CloseButton");

		Click("AlarmButton");
		Assert.True(Shows("Reset Alarm"));
		Assert.False(Find("HourSelection").GetComponent<ScrollRect>().enabled);
		Click("SetButton");
		Assert.Null(Alarm.Instance.Time);
		Assert.False(ES2.Exists(AlarmPanel.AlarmSetFlagTag));
		Assert.Null(Find("AlarmIcon"));
		Assert.Equal("alarm_button0", Find("AlarmButton").GetComponent<Image>().sprite.name);

		new AlarmSettings { voiceIndex = 2, hour = at.Hour, minute = at.Minute, targetTime = at, isSet = true }.Save();
		var stored = new AlarmSettings();
		Assert.Equal((2, at.Hour, at.Minute, at, true), (stored.voiceIndex, stored.hour, stored.minute, stored.targetTime, stored.isSet));
	}

	[Fact]
	public void ShopListsTheServersItemsByStateAndTheUnpaidBillingGrantsNothing()
	{
		Start("Title");
		NovelAPI.CachedDataStart.progress_limit = 5;
		SaveManager.Instance.nonConsumableItems.Add("passport0");
		BRALANOModalPanelShower.Show(ServerJobScenes.ShopPanel(), "Shop");
		TestServer.StepUntil(() => Find("ShopItems") != null);
		string State(string item) { return Find(item).transform.FindChild("PriceText").GetComponent<Text>().text; }
		Assert.Equal("Purchased", State("KotoriItem"));
		Assert.Null(State("AmaneItem"));
		Assert.Equal("Coming soon", State("OthersItem"));
		Assert.Equal("Coming soon", State("ClubHouseItem"));
		Assert.True(Program.Active(Find("AmaneItem").transform.FindChild("DiscountImage").gameObject));

		Assert.False(UIHost.Click(Find("KotoriItem").transform.FindChild("BuyButton").gameObject));
		UIHost.Click(Find("AmaneItem").transform.FindChild("BuyButton").gameObject);
		EngineHost.StepSeconds(0.5f);
		Assert.True(Shows("Error\nPurchases are not available."));
		Click("OK");
		Click("RestoreButton");
		Assert.True(Shows("Error\nPurchases are not available."));
		Assert.Equal(new[] { "passport0" }, SaveManager.Instance.nonConsumableItems);
		Assert.Null(Find("TouchBlockScreen"));
	}
}
