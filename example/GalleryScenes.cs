/*
 * Builds the gallery scene's object tree and then activates it. A game manager holds the gallery
 * object table, and an NGUI root holds the fader, the main panel, the dialogs and a
 * GalleryTabManager. The tab manager receives the collection, the fader and its prefabs: CG
 * sprite, CG viewer unit, special cover and special content, plus its three tab panels. The tab
 * buttons and the back button call the tab manager. CGViewUnitPrefab assembles the viewer prefab,
 * and Page turns the clicked viewer's pages through a SpringPanel.
 */
using System.Collections.Generic;
using Controller;
using UnityEngine;
using static Example.Scenes;

namespace Example
{
	/// <summary>
	/// The gallery: the tabs, their panel prefabs, the CG grid, the CG viewer with its zoom and diff views, the
	/// special contents and the fader.
	/// </summary>
	public static class GalleryScene
	{
		public static void Build()
		{
			GUISound();
			var manager = Obj("GameManager", null, typeof(APIInitForTest), typeof(ConfigCenter), typeof(PresentQueue), typeof(ObjectModel.Sprites));
			// Only the gallery object list is loaded here, where the novel scene loads both the
			// main list and this one.
			manager.Add<ObjectTable>().Set("objects", new List<TextAsset> { Load<TextAsset>("Objects/gallery") });
			var root = Obj("UI Root", null, typeof(UIRoot));
			var fader = Obj("FadeManager", root, typeof(Title.FadeManager));
			Obj("HideTexture1", root, typeof(UITexture));
			Obj("HideTexture2", root, typeof(UITexture));
			var main = Obj("MainPanel", root, typeof(UIPanel), typeof(Gallery.NotePanelController));
			Obj("MiddleSprite", main, typeof(UISprite));
			Obj("FooterSprite", main, typeof(UISprite));
			Label("NowLoadingLabel", main);
			NovelScene.Dialogs(Obj("DialogPanel", root, typeof(UIPanel)), null);
			// The cover and content prefabs are filled with their children first, then handed to
			// the tab manager on the chained Set calls below.
			var cover = Prefab("SPCGCover");
			Obj("FbButton", cover, typeof(UIButton), typeof(BoxCollider), typeof(UISprite));
			Obj("TwButton", cover, typeof(UIButton), typeof(BoxCollider), typeof(UISprite));
			var content = Prefab("SPContent");
			Obj("SpIcon", content, typeof(UITexture));
			Obj("PlayButtonSprite", content, typeof(UIButton), typeof(BoxCollider), typeof(UISprite));
			Label("SpDescLabel", content);
			var tabs = Obj("GalleryTabManager", root).Add<Gallery.GalleryTabManager>();
			// The same fader object also goes to Controller.GalleryScene further down, so both
			// components point at one FadeManager.
			tabs.Set("collection", Load<TextAsset>("Collection/collection")).Set("fadeManagerObject", fader)
				.Set("cgSpritePrefab", Prefab("CGSprite", typeof(UITexture), typeof(UIButton), typeof(BoxCollider)))
				.Set("cgViewUnitPrefab", CGViewUnitPrefab()).Set("spcgCoverPrefab", cover).Set("spContentPrefab", content);
			tabs.characterPanel = Prefab("CharacterPanel", typeof(UIPanel));
			Label("CharacterLabel", tabs.characterPanel, "Characters");
			tabs.eventPanel = Prefab("EventPanel", typeof(UIPanel));
			Label("SpLabel", tabs.eventPanel, "Special");
			tabs.specialPanel = Prefab("SPMoviePanel", typeof(UIPanel));
			var local = Obj("Local", tabs.specialPanel);
			// Three movie buttons named Mv0, Mv1 and Mv2 sit under the special panel's Local
			// child.
			for (int i = 0; i < 3; i++) Obj("Mv" + i, local, typeof(UIButton), typeof(BoxCollider), typeof(UISprite));
			// The three tab buttons share one callback and differ only by their names.
			foreach (var n in new[] { "CharacterButton", "EventButton", "SpecialButton" })
				Button(n, root, tabs.PressCallback);
			Button("BackButton", root, tabs.Back, "Back");
			Obj("GalleryScene", null).Add<Controller.GalleryScene>().Set("fadeManagerObject", fader);
			// Activate comes last, after every object, prefab and field is in place.
			Activate();
		}

		// The viewer: its black base, the scroll view of one page per CG, and the controller panel whose buttons close, zoom
		// and page (a page turn drags the scroll view, as a swipe would).
		static GameObject CGViewUnitPrefab()
		{
			var unit = Prefab("CGViewUnit", typeof(CGViewUnit));
			Obj("Texture", Obj("CGViewUnitBasePanel", unit, typeof(UIPanel)), typeof(UITexture));
			var grid = Obj("Grid", Obj("Scroll View", unit, typeof(UIPanel), typeof(UIScrollView)), typeof(UICenterOnChild));
			// The cell width matches the 1280-pixel page step of the left and right buttons, so
			// each turn moves exactly one CG.
			grid.Add<UIGrid>().cellWidth = 1280;
			var controller = Obj("CGController", unit, typeof(UIPanel));
			// Tween group 0 fades the controller panel in from 0, and group 1 fades it out to 0.
			Tween<TweenAlpha>(controller, 0).from = 0f;
			Tween<TweenAlpha>(controller, 1).to = 0f;
			Button("CloseButton", controller, () => Clicked<CGViewUnit>().OnCloseButton(), "Close");
			Button("ZoomButton", controller, () => Clicked<CGViewUnit>().OnZoomButton(), "Zoom");
			// Left moves the content +1280 to reach the previous page. For example, content at x =
			// -1280 (second CG) gets a target of 0 (first CG); Right does the opposite.
			Button("LeftButton", controller, () => Page(1280), "<");
			Button("RightButton", controller, () => Page(-1280), ">");

			var diffTexture = Prefab("DiffTexture", typeof(UITexture));
			Tween<TweenAlpha>(diffTexture, 0).to = 0f;
			var diff = Prefab("DiffView", typeof(BoxCollider));
			diff.Add<DiffView>().Set("diffTexturePrefab", diffTexture);
			var zoom = Prefab("StrangeCGView", typeof(BoxCollider), typeof(StrangeCGView));
			Obj("Texture", zoom, typeof(UITexture));
			Obj("StrangeCGTexture", Obj("Scroll View", zoom, typeof(UIScrollView)), typeof(UITexture));
			unit.GetComponent<CGViewUnit>().Set("cgScrollItemPrefab", Prefab("CGTextureItem", typeof(UITexture), typeof(UIEventTrigger), typeof(BoxCollider)))
				.Set("diffViewPrefab", diff).Set("strangeCGViewPrefab", zoom);
			return unit;
		}

		static void Page(float dx)
		{
			var view = Clicked<CGViewUnit>().transform.FindChild("Scroll View");
			// An existing SpringPanel on the scroll view is reused; otherwise one is added on the
			// first page turn.
			var spring = view.GetComponent<SpringPanel>() ?? view.gameObject.Add<SpringPanel>();
			// The target is counted from the position at the time of the click, so a turn made
			// while a spring is still moving starts from wherever the view is then.
			spring.target = view.localPosition + new Vector3(dx, 0f, 0f);
			spring.enabled = true;
		}
	}
}
