using UnityEngine;
using UnityEngine.UI;
using static Example.Scenes;

namespace Example
{
	/// <summary>
	/// The newer screens as their scenes hold them: the route select, the in-game menu panel with the save-data list in
	/// the Novel scene, and the end-of-content panel.
	/// </summary>
	public static class NewerScenes
	{
		public static void RegisterAll()
		{
			EngineHost.RegisterScene("RouteSelect", RouteSelect);
			EngineHost.RegisterScene("WaitForUpdate", WaitForUpdate);
		}

		static GameObject Canvas()
		{
			// The parser names the scenarios of the messages read, which the route progress counts.
			Obj("GameManager", null, typeof(ConfigCenter)).Add<Controller.Parser>().Set("collection", Load<TextAsset>("Collection/collection"));
			var root = Obj("UI Root", null, typeof(UIRoot));
			NovelScene.Dialogs(Obj("DialogPanel", root, typeof(UIPanel)), null);
			return UObj("Canvas", null, typeof(uLUUI.uLUUIRoot));
		}

		// The route select: the common routes and the character routes with their shop badge, name and progress.
		static void RouteSelect()
		{
			GUISound();
			var panel = UObj("RouteSelectPanel", Canvas());
			var locked = new Sprite { name = "locked" };
			var select = panel.Add<RouteSelectPanel>();
			foreach (var n in new[] { "wh", "jc", "fc" }) {
				var b = UButton(n, panel, go => { }).Add<BRALANOCommonRouteButton>();
				select.Set(n, b.Set("titleText", Text("Title", b.gameObject)).Set("unavailableSprite", locked));
			}
			var names = new[] { "kotori", "amane", "ageha", "twins" };
			var captions = new[] { "Kotori", "Amane", "Ageha", "Twins" };
			for (int i = 0; i < 4; i++) {
				var b = UButton(names[i], panel, go => { }).Add<BRALANOCharaRouteButton>();
				b.GetComponent<Image>().sprite = new Sprite();
				b.passportId = i;
				b.Set("routeId", i).Set("unavailableSprite", locked).Set("shopImage", UObj("Shop", b.gameObject).Add<Image>())
					.Set("nameText", Text("Name", b.gameObject, captions[i])).Set("progressText", Text("Progress", b.gameObject));
				select.Set(names[i], b);
			}
			select.Set("shopPanelPrefab", ServerJobScenes.ShopPanel());
			Activate();
		}

		// The Novel scene's newer parts: the controller, the gatekeeper before the main thread, the autosave, and the
		// menu panel whose sidebar opens the save-data list.
		public static void Novel()
		{
			var controller = Obj("NovelController", null).Add<MultiLanguageNovelController>();
			controller.gameObject.Add<NovelProceedingGatekeeper>();
			controller.gameObject.Add<AutoSaveController>().Set("novelController", controller);
			var canvas = UObj("Canvas", null, typeof(uLUUI.uLUUIRoot));
			var ui = UObj("NovelUIPanel", canvas).Add<NovelUIPanel>();
			var menu = UButton("MenuButton", ui.gameObject, go => { });
			menu.Add<TweenPosition>().enabled = false;
			var sidebar = UObj("Sidebar", ui.gameObject);
			sidebar.Add<TweenPosition>().enabled = false;
			UButton("SaveButton", sidebar, go => ui.OnSaveLoadButton(true));
			UButton("LoadButton", sidebar, go => ui.OnSaveLoadButton(false));
			UButton("TitleButton", sidebar, go => ui.OnTitleButton());
			UButton("AutoButton", sidebar, go => ui.OnAutoButton());
			UButton("HideWindowButton", sidebar, go => ui.OnHideWindowButton());
			UButton("SkipButton", sidebar, go => ui.OnSkipButton());
			ui.Set("menuButton", menu.GetComponent<Button>()).Set("sidebar", sidebar.GetComponent<RectTransform>())
				.Set("saveloadPanelPrefab", SaveLoadPanel()).Set("closeMenu", Load<AudioClip>("Sounds/se01"));
		}

		// The save-data panel: a title, a close button and the list of slots the feeder fills from its row prefab.
		static GameObject SaveLoadPanel()
		{
			var panel = ServerJobScenes.Panel("SaveLoadPanel");
			var row = Prefab("SaveDataItem", typeof(RectTransform), typeof(Image), typeof(Button));
			UObj("Image", row, typeof(RawImage));
			foreach (var n in new[] { "Title", "Date", "Body", "Number" }) Text(n, row);
			var list = UObj("ScrollView", panel);
			list.Add<BRALANOSaveDataScrollViewItemFeeder>().Set("itemPrefab", row).Set("contentRoot", UObj("Content", list));
			return panel;
		}

		// The end-of-content panel over the Novel scene, with its message, its shop, route-select, save and title buttons.
		static void WaitForUpdate()
		{
			NovelScene.Build();
			var panel = UObj("WaitForUpdatePanel", GameObject.Find("Canvas"));
			var wait = panel.Add<WaitForUpdatePanel>();
			var shop = UButton("ShopButton", panel, go => { });
			var route = UButton("RouteSelectButton", panel, go => Application.LoadLevel("RouteSelect"));
			shop.SetActive(false);
			route.SetActive(false);
			wait.Set("text", Text("Message", panel)).Set("waitForUpdateTextObject", Text("WaitForUpdateText", panel, "Wait for the update!").gameObject)
				.Set("shopButtonObject", shop).Set("routeSelectButtonObject", route).Set("saveLoadPanelPrefab", SaveLoadPanel());
			UButton("SaveButton", panel, go => wait.OnSaveButton());
			UButton("TitleButton", panel, go => wait.OnTitleButton());
			Activate();
		}
	}
}
