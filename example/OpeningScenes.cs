using Controller;
using UnityEngine;
using UnityEngine.UI;
using static Example.Scenes;

namespace Example
{
	/// <summary>
	/// The first scene: the download progress bar and its labels (shown once the download starts), the dialogs and the fader.
	/// </summary>
	public static class SplashScene
	{
		public static void Build()
		{
			GUISound();
			Obj("GameManager", null, typeof(ConfigCenter));
			var root = Obj("UI Root", null, typeof(UIRoot));
			Obj("FadeManager", root, typeof(UITexture), typeof(Title.FadeManager));
			var panel = Obj("ProgressPanel", root, typeof(UIPanel));
			panel.GetComponent<UIPanel>().alpha = 0f;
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
	/// The title: the uGUI title screen, its music and buttons, and the NGUI dialogs of the start, save/load, news and tutorial.
	/// </summary>
	public static class TitleScene
	{
		public static void Build()
		{
			GUISound();
			Obj("GameManager", null, typeof(ConfigCenter), typeof(PresentQueue), typeof(StartUp));
			Obj("NovelMultiSceneSound", null, typeof(AudioSource), typeof(NovelMultiSceneSound));
			var canvas = UObj("Canvas", null, typeof(uLUUI.uLUUIRoot));
			canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);
			var bg = UObj("Background", canvas, typeof(Image));
			bg.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 1440);
			// The menu shows once the background has scrolled or a tap skips it.
			var panel = UObj("UIPanel", canvas, typeof(Image));
			panel.GetComponent<Image>().color = new Color(1, 1, 1, 0);
			var shop = UObj("ShopButton", panel, typeof(Image), typeof(Button));
			var shopPanel = ServerJobScenes.ShopPanel();
			shop.GetComponent<Button>().onClick.AddListener(() => BRALANOModalPanelShower.Show(shopPanel, "Shop"));
			var discount = UObj("DiscountIndicator", shop, typeof(Image));
			var alarm = UObj("AlarmIcon", panel, typeof(Image));
			ServerJobScenes.AlarmButton(panel);
			var title = Obj("TitleSceneController", canvas).Add<TitleSceneController>();
			title.Set("shopButton", shop.GetComponent<Button>()).Set("backgroundImage", bg.GetComponent<Image>())
				.Set("discountIndicatorImage", discount.GetComponent<Image>()).Set("uiPanel", panel).Set("alarmIcon", alarm)
				.Set("titleBGM", Load<AudioClip>("Sounds/bgm01"));
			UObj("GalleryButton", panel, typeof(Button)).GetComponent<Button>().onClick.AddListener(title.OnGalleryButton);
			UObj("OnPressListener", canvas, typeof(OnPressListener));
			var root = Obj("UI Root", null, typeof(UIRoot));
			Obj("FadeManager", root, typeof(UITexture), typeof(Title.FadeManager));
			NovelScene.Dialogs(Obj("DialogPanel", root, typeof(UIPanel)), null);
			var twc = NovelScene.TempWindows(Obj("TempWindowPanel", root, typeof(UIPanel)));
			twc.newsPrefab = NovelScene.Dialog("NewsPanel", typeof(Title.NewsPanel));
			NovelScene.Close(twc.newsPrefab);
			twc.tutorialPrefab = Tutorial();
			Button("StartButton", root, twc.StartNovel, "Start");
			Button("LoadButton", root, () => twc.LoadDialog(), "Load");
			Button("TutorialButton", root, () => twc.TutorialDialog(), "How to get Wings");
			Activate();
		}

		// The tutorial: pages of text in a scroll view (656 pixels apart, 54 off centre), the dots, the step picture and the buttons.
		static GameObject Tutorial()
		{
			var go = Prefab("TutorialWindow", typeof(DialogBase), typeof(UITexture));
			DialogTweens(go);
			go.Add<TutorialWindow>().Set("tutorialDotPrefab", Prefab("TutorialDot", typeof(UISprite)));
			var text = Prefab("TextContainer", typeof(UIWidget));
			Label("Label", text);
			go.GetComponent<TutorialWindow>().Set("TextContainerPrefab", text);
			var pages = Obj("Grid", Obj("Scroll View", go, typeof(UIPanel), typeof(UIScrollView)), typeof(UICenterOnChild)).Add<UIGrid>();
			pages.cellWidth = 656f;
			pages.transform.localPosition = new Vector3(54, 0, 0);
			Obj("Grid", go, typeof(UIGrid)).GetComponent<UIGrid>().cellWidth = 30f;
			Obj("NumberSprite", go, typeof(UISprite));
			Obj("SSSprite", go, typeof(UITexture));
			var buttons = Obj("ButtonContainer", go, typeof(UIWidget));
			Button("GetWingButton", buttons, () => { }, "Get Wing for free");
			Button("BackButton", buttons, () => { }, "Back");
			return go;
		}
	}
}
