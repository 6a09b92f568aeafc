/*
 * Drives the example's menus and dialogs through Program commands against the stub server that
 * TestHost installs as the proxy. It checks life points and the daily bonus, presents and their
 * since id, the support form, autosave on pause, the alarm panel and the shop. Most tests begin
 * with StartAndWait, which waits for the start-up present so later answers don't race it. Server
 * answers arrive over time, so checks that depend on them use StepUntil rather than a fixed wait.
 * Unreachable points NovelAPI at an unserved path and restores the usual base afterwards, even
 * when act throws.
 */
using System;
using System.Linq;
using Controller;
using Example;
using LanmeTia;
using NovelUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

// The jobs that go through the server stand-in (life and daily bonus, presents, support form, resume, alarm, shop), run as the
// example joins them.
public class ServerJobsTests
{
	/// <summary>
	/// This is the base the module initializer sets, and Unreachable restores it.
	/// </summary>
	const string Api = "http://novel-api.example/novel/api/";

	// A first start of the game in that scene, once the scenario start has brought its present.
	static void StartAndWait(string scene)
	{
		Start(scene, 0f);
		// The wait ends only when the log shows the present's arrival line.
		StepUntil(() => EngineHost.Log.Any(l => l.StartsWith("New Present Arrival")));
	}

	static int Life { get { return SaveManager.Instance.GetCurrentLife(); } }

	// With the API out of reach (a path the server does not serve) until the end of act.
	static void Unreachable(Action act)
	{
		// The user id and the other arguments stay the same, so only the path changes.
		NovelAPI.Init("http://novel-api.example/novel/none/", SaveManager.Instance.User_ID, "1", 1);
		try { act(); } finally { NovelAPI.Init(Api, SaveManager.Instance.User_ID, "1", 1); }
	}

	[Fact]
	public void DailyBonusFlightPlaysToTheDrawnScoreAddsItAndTheOffersOpen()
	{
		StartAndWait("Novel");
		Do("click", "LMenuButton");
		Do("click", "01_LifeButton");
		// A fresh save starts with no life.
		Assert.Equal("0", Find("LifeIndicator").GetComponent<UILabel>().text);
		var scores = Find("LifePointDialog(Clone)").GetComponent<LifePointDialog>().scoreArray;
		Do("click", "GetPointButton_1");
		StepUntil(() => Find("CloudRistrictPanel") != null);
		// The drawn score must sit in the dialog's score array past its first slot; an index of 0
		// fails the assert.
		int score = Life, index = Array.IndexOf(scores, score);
		Assert.True(index > 0);
		Do("click", "DialogButton");
		StepUntil(() => Shows("You've got " + score + " Wings!"));
		// Each slot turns the needle back 30 degrees from 360, so index 2 needs z between 299 and
		// 300.
		Assert.InRange(Find("NeedleSprite").transform.localRotation.eulerAngles.z, 360 - index * 30 - 1, 360 - index * 30);
		Do("click", "OK");
		Assert.Null(Find("CloudRistrictPanel"));

		Do("click", "LMenuButton");
		Do("click", "01_LifeButton");
		Assert.Equal(score.ToString(), Find("LifeIndicator").GetComponent<UILabel>().text);
		// Opened a second time, the bonus button shows a wait ending in " later" because today's
		// bonus is taken.
		Assert.EndsWith(" later", Find("GetPointButton_1").GetComponentInChildren<UILabel>().text);
		// The state is set to already sent and the call log cleared, so the only recorded call is
		// the one the wall button makes.
		SaveManager.Instance.tapjoyState = SaveManager.TapjoyConnectInfo.Sent;
		TapjoyPlugin.Calls.Clear();
		Do("click", "PointGetWallButton");
		Assert.Equal(new[] { "ShowOffers" }, TapjoyPlugin.Calls);
		LifePointDialog.OfferOpenFunc("Deeplink")();
		// The link carries the save's user id as its secret parameter.
		Assert.Contains("OpenURL https://novel.example/novel/api/webview/deeplink.php?novel_id=1&secret=" + SaveManager.Instance.User_ID + "&version=84", EngineHost.Log);
	}

	[Fact]
	public void DailyBonusRefusesAServerTimeOffTheDeviceDayAndRetriesAfterANetworkError()
	{
		StartAndWait("Novel");
		Do("click", "LMenuButton");
		Do("click", "01_LifeButton");
		// A server clock two days ahead makes the device time fail the check. The finally puts the
		// offset back even if the wait fails, so later tests see normal time.
		StubServer.Server.ClockOffset = TimeSpan.FromDays(2);
		try {
			Do("click", "GetPointButton_1");
			StepUntil(() => Shows("The time of your device is illegal. Please correct it."));
		} finally { StubServer.Server.ClockOffset = TimeSpan.Zero; }
		Do("click", "OK");
		Assert.Equal(0, Life);

		Unreachable(() => {
			Do("click", "GetPointButton_1");
			StepUntil(() => Shows("Failed to access the server. Retry?"));
		});
		// By the time Yes is clicked, Unreachable has restored the API, so the retry reaches the
		// server and the bonus goes through.
		Do("click", "Yes");
		StepUntil(() => Find("CloudRistrictPanel") != null);
		Assert.True(Life >= 100);
	}

	[Fact]
	public void PresentsOfEveryAnswerQueueOnceShowTheirDialogAndRaiseSinceId()
	{
		StartAndWait("Title");
		Singleton<TempWindowController>.Instance.ShowLifeDialog();
		// The life dialog is open when focus returns, and the present dialog is expected on top of
		// it.
		EngineHost.StepSeconds(0.5f);
		EngineHost.SendMessageToAll("OnApplicationFocus", true);
		StepUntil(() => Shows("A present for you: 100 points!"));
		Assert.Equal(100, Life);
		// The since id moves to 1 with this present, so the second focus below must neither show
		// it again nor add life.
		Assert.Equal(1, NovelAPI.sinceID);
		Do("click", "OK");
		EngineHost.SendMessageToAll("OnApplicationFocus", true);
		EngineHost.StepSeconds(1f);
		Assert.False(Shows("A present for you: 100 points!"));
		Assert.Equal(100, Life);
	}

	[Fact]
	public void SupportFormChecksItsFieldsAsksSendsAndThanksOrReportsTheNetworkError()
	{
		StartAndWait("Novel");
		Do("click", "LMenuButton");
		Do("click", "10_ContactButton");
		Do("click", "SendButton");
		Assert.True(Shows("Mail Address is empty."));
		Do("click", "OK");
		// The form fields are filled by setting the label text directly.
		Find("Mail address").GetComponent<UILabel>().text = "player@example.com";
		Do("click", "SendButton");
		Assert.True(Shows("Message Body is empty."));
		Do("click", "OK");
		Find("Body").GetComponent<UILabel>().text = "Hello";
		Do("click", "SendButton");
		Assert.True(Shows("Do you send the message to support?"));
		Do("click", "OK");
		StepUntil(() => Shows("The message has been sent. Thank you for your cooperation."));
		Do("click", "OK");
		Assert.Null(Find("DialogSubmitForm(Clone)"));

		Do("click", "LMenuButton");
		Do("click", "10_ContactButton");
		Find("Mail address").GetComponent<UILabel>().text = "player@example.com";
		Find("Body").GetComponent<UILabel>().text = "Hello";
		Do("click", "SendButton");
		// Only the confirming click runs against the unserved path, so sending is what fails.
		Unreachable(() => {
			Do("click", "OK");
			StepUntil(() => Shows("Network Connection Error"));
		});
	}

	[Fact]
	public void PauseAutosavesAndResumeShowsTheQueuedPresent()
	{
		StartAndWait("Novel");
		Program.Run(new[] { "pause" });
		// Pausing alone has to write the autosave slot.
		Assert.True(SaveManager.Instance.DoesIndividualSaveExist(SaveManager.AutoSaveLoadNumber));
		Program.Run(new[] { "resume" });
		StepUntil(() => Shows("A present for you: 100 points!"));
		Assert.Equal(100, Life);
	}

	[Fact]
	public void AlarmPanelSetsTheChosenTimeAndVoiceKeepsItLockedAndResets()
	{
		StartAndWait("Title");
		var now = DateTime.Now;
		Do("click", "AlarmButton");
		// The wheels' pages are 60 pixels apart; a drag lets go on the nearest.
		Do("drag", "VoiceSelection", "0", "110");
		// Each hour is one 60-pixel page, so hour 14 needs a 840-pixel drag.
		Do("drag", "HourSelection", "0", (60 * now.Hour).ToString());
		// The minute wheel steps by five minutes. The extra 20 pixels is dropped by snapping:
		// minute 37 gives 7 pages, 440 pixels, which snaps to 420, so 35 minutes.
		Do("drag", "MinuteSelection", "0", (60 * (now.Minute / 5) + 20).ToString());
		Do("click", "SetButton");
		Do("click", "OK");
		// A time that has come today rings tomorrow.
		var at = now.Date.AddDays(1).AddHours(now.Hour).AddMinutes(now.Minute / 5 * 5);
		Assert.Equal(at, Alarm.Instance.Time);
		Assert.Equal("Wake up!", Alarm.Instance.Message);
		Assert.Equal("alarm_voice02.wav", Alarm.Instance.SoundFile);
		Assert.Equal("alarm_button1", Find("AlarmButton").GetComponent<Image>().sprite.name);
		Assert.NotNull(Find("AlarmIcon"));
		Do("click", "CloseButton");

		Do("click", "AlarmButton");
		Assert.True(Shows("Reset Alarm"));
		// With an alarm set, the reopened panel locks the hour wheel at the stored hour, and Set
		// now clears the alarm.
		Assert.False(Find("HourSelection").GetComponent<ScrollRect>().enabled);
		Assert.Equal(new Vector3(0, 60 * now.Hour, 0), Find("HourSelection").GetComponent<ScrollRect>().content.localPosition);
		Do("click", "SetButton");
		Assert.Null(Alarm.Instance.Time);
		Assert.False(ES2.Exists(AlarmPanel.AlarmSetFlagTag));
		Assert.Null(Find("AlarmIcon"));
		Assert.Equal("alarm_button0", Find("AlarmButton").GetComponent<Image>().sprite.name);

		// Save followed by a new instance must give back every field unchanged.
		new AlarmSettings { voiceIndex = 2, hour = at.Hour, minute = at.Minute, targetTime = at, isSet = true }.Save();
		var stored = new AlarmSettings();
		Assert.Equal((2, at.Hour, at.Minute, at, true), (stored.voiceIndex, stored.hour, stored.minute, stored.targetTime, stored.isSet));
	}

	[Fact]
	public void ShopListsTheServersItemsByStateAndTheUnpaidBillingGrantsNothing()
	{
		StartAndWait("Title");
		NovelAPI.CachedDataStart.progress_limit = 5;
		// The limit and an owned non-consumable are set before the panel opens, so the item states
		// are built from them.
		SaveManager.Instance.nonConsumableItems.Add("passport0");
		BRALANOModalPanelShower.Show(ServerJobScenes.ShopPanel(), "Shop");
		StepUntil(() => Find("ShopItems") != null);
		string State(string item) { return Find(item).transform.FindChild("PriceText").GetComponent<Text>().text; }
		Assert.Equal("Purchased", State("KotoriItem"));
		Assert.Null(State("AmaneItem"));
		Assert.Equal("Coming soon", State("OthersItem"));
		Assert.Equal("Coming soon", State("ClubHouseItem"));
		Assert.True(Program.Active(Find("AmaneItem").transform.FindChild("DiscountImage").gameObject));

		// Click reports false for the already purchased item's buy button.
		Assert.False(UIHost.Click(Find("KotoriItem").transform.FindChild("BuyButton").gameObject));
		UIHost.Click(Find("AmaneItem").transform.FindChild("BuyButton").gameObject);
		EngineHost.StepSeconds(0.5f);
		Assert.True(Shows("Error\nPurchases are not available."));
		Do("click", "OK");
		Do("click", "RestoreButton");
		Assert.True(Shows("Error\nPurchases are not available."));
		// A failed purchase and a failed restore leave the owned list as it was and take away the
		// touch block.
		Assert.Equal(new[] { "passport0" }, SaveManager.Instance.nonConsumableItems);
		Assert.Null(Find("TouchBlockScreen"));
	}

	[Fact]
	public void AnErrorAnswerOfTheServerReachesOnError()
	{
		// Only the engine is reset, with no scene. The empty fields make the server return an
		// error, whose text must reach onError rather than the success callback.
		EngineHost.Reset();
		string error = null;
		NovelAPI.SendContact("", "", d => error = "answered", e => error = e);
		StepUntil(() => error != null);
		Assert.Equal("email and body are required", error);
	}
}
