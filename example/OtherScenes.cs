using Controller;
using UnityEngine;
using static Example.Scenes;

namespace Example
{
	/// <summary>
	/// The first scene: the download progress bar and its labels, the dialogs and the fader.
	/// </summary>
	public static class SplashScene
	{
		public static void Build()
		{
			GUISound();
			Obj("GameManager", null, typeof(ConfigCenter));
			var root = Obj("UI Root", null, typeof(UIRoot));
			Obj("FadeManager", root, typeof(Title.FadeManager));
			var panel = Obj("ProgressPanel", root, typeof(UIPanel));
			Obj("Progress Bar", panel, typeof(UIProgressBar));
			Label("ProgressLabel", panel);
			Label("Label", panel);
			Label("TotalLabel", panel);
			NovelScene.Dialogs(Obj("DialogPanel", root, typeof(UIPanel)), null);
			Obj("Splash", null, typeof(Splash));
			Activate();
		}
	}

	/// <summary>
	/// The opening movie.
	/// </summary>
	public static class MovieScene
	{
		public static void Build()
		{
			Obj("Movie", null, typeof(PlayMovie));
			Activate();
		}
	}

	/// <summary>
	/// The ending screen: the fader, the thank-you dialog and the title button on its button panel.
	/// </summary>
	public static class EndingScene
	{
		public static void Build()
		{
			GUISound();
			Obj("GameManager", null, typeof(ConfigCenter));
			var root = Obj("UI Root", null, typeof(UIRoot));
			var fader = Obj("FadeManager", root, typeof(UITexture), typeof(Title.FadeManager));
			NovelScene.Dialogs(Obj("DialogPanel", root, typeof(UIPanel)), null);
			var over = Obj("Gameover", root).Add<SimpleGameover>().Set("fadeManagerObject", fader);
			// The buttons show once the thank-you dialog is closed.
			var buttons = Obj("ButtonPanel", root, typeof(UIPanel));
			buttons.GetComponent<UIPanel>().alpha = 0f;
			Tween<TweenAlpha>(buttons, 0).from = 0f;
			Button("TitleButton", buttons, over.OnTitleButton, "Title");
			Button("OfficialSiteButton", buttons, over.OnOfficialSiteButton, "Official site");
			Activate();
		}
	}
}

namespace Example
{
	/// <summary>
	/// The title: the uGUI title screen and its buttons, and the NGUI dialogs of the start, save/load and news.
	/// </summary>
	public static class TitleScene
	{
		public static void Build()
		{
			GUISound();
			Obj("GameManager", null, typeof(ConfigCenter), typeof(PresentQueue), typeof(StartUp));
			var canvas = Obj("Canvas", null, typeof(RectTransform), typeof(uLUUI.uLUUIRoot));
			var bg = Obj("Background", canvas, typeof(RectTransform), typeof(UnityEngine.UI.Image));
			var panel = Obj("UIPanel", canvas, typeof(RectTransform));
			var shop = Obj("ShopButton", panel, typeof(RectTransform), typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.Button));
			var discount = Obj("DiscountIndicator", shop, typeof(RectTransform), typeof(UnityEngine.UI.Image));
			var alarm = Obj("AlarmIcon", panel, typeof(RectTransform), typeof(UnityEngine.UI.Image));
			var title = Obj("TitleSceneController", canvas).Add<TitleSceneController>();
			title.Set("shopButton", shop.GetComponent<UnityEngine.UI.Button>()).Set("backgroundImage", bg.GetComponent<UnityEngine.UI.Image>())
				.Set("discountIndicatorImage", discount.GetComponent<UnityEngine.UI.Image>()).Set("uiPanel", panel).Set("alarmIcon", alarm)
				.Set("titleBGM", Load<AudioClip>("Sounds/bgm01"));
			Obj("GalleryButton", panel, typeof(RectTransform), typeof(UnityEngine.UI.Button)).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(title.OnGalleryButton);
			Obj("OnPressListener", canvas, typeof(RectTransform), typeof(OnPressListener));
			var root = Obj("UI Root", null, typeof(UIRoot));
			Obj("FadeManager", root, typeof(Title.FadeManager));
			NovelScene.Dialogs(Obj("DialogPanel", root, typeof(UIPanel)), null);
			var twc = NovelScene.TempWindows(Obj("TempWindowPanel", root, typeof(UIPanel)));
			Button("StartButton", root, twc.StartNovel, "Start");
			Button("LoadButton", root, () => twc.LoadDialog(), "Load");
			Activate();
		}
	}

	/// <summary>
	/// The gallery: the tabs, their panels, the CG grid prefabs and the fader.
	/// </summary>
	public static class GalleryScene
	{
		public static void Build()
		{
			GUISound();
			Obj("GameManager", null, typeof(APIInitForTest), typeof(ConfigCenter), typeof(PresentQueue));
			var root = Obj("UI Root", null, typeof(UIRoot));
			var fader = Obj("FadeManager", root, typeof(Title.FadeManager));
			Obj("HideTexture1", root, typeof(UITexture));
			Obj("HideTexture2", root, typeof(UITexture));
			var main = Obj("MainPanel", root, typeof(UIPanel), typeof(Gallery.NotePanelController));
			Obj("MiddleSprite", main, typeof(UISprite));
			Obj("FooterSprite", main, typeof(UISprite));
			Label("NowLoadingLabel", main);
			NovelScene.Dialogs(Obj("DialogPanel", root, typeof(UIPanel)), null);
			var cg = Prefab("CGSprite", typeof(UITexture), typeof(UIButton), typeof(BoxCollider));
			var tabs = Obj("GalleryTabManager", root).Add<Gallery.GalleryTabManager>();
			tabs.Set("collection", Load<TextAsset>("Collection/collection")).Set("fadeManagerObject", fader).Set("cgSpritePrefab", cg)
				.Set("cgViewUnitPrefab", Prefab("CGViewUnit", typeof(CGViewUnit))).Set("spcgCoverPrefab", Prefab("SPCGCover"))
				.Set("spContentPrefab", Prefab("SPContent"));
			tabs.characterPanel = Obj("CharacterPanel", main, typeof(UIPanel));
			tabs.eventPanel = Obj("EventPanel", main, typeof(UIPanel));
			tabs.specialPanel = Obj("SpecialPanel", main, typeof(UIPanel));
			Label("SpLabel", tabs.eventPanel);
			foreach (var n in new[] { "CharacterButton", "EventButton", "SpecialButton" })
				Obj(n, root, typeof(UISprite), typeof(UIButton), typeof(BoxCollider)).Add<Gallery.TabButtonController>().callbackTarget = tabs.gameObject;
			Obj("GalleryScene", null).Add<Controller.GalleryScene>().Set("fadeManagerObject", fader);
			Activate();
		}
	}
}
