/*
 * Builds the novel scene and then activates it. Engine objects come first: the game manager and
 * its components, the Objects holder with one prefab per displayable kind, the curtain, the
 * message window, the choice selector, the main thread and the camera. An NGUI root then gets the
 * backlog, the dialog panel, the side-menu dialogs and the side menu. NewerScenes.Novel adds its
 * uGUI parts before Activate runs. The single GameInput object is passed to both the dialogs and
 * the side menu. Dialogs, Dialog, Close and TempWindows are public, and other scene builders reuse
 * them with their own parents.
 */
using System.Collections.Generic;
using Controller;
using UnityEngine;
using static Example.Scenes;

namespace Example
{
	/// <summary>
	/// The novel scene: the scenario engine, the message window, the choices, the backlog, and the
	/// NGUI side menu with its dialogs.
	/// </summary>
	public static class NovelScene
	{
		public static void Build()
		{
			Obj("APIInit", null, typeof(APIInitForTest));
			// This input object is kept so that the dialog controller and the side menu both
			// reference the same GameInput.
			var input = Obj("GameInput", null, typeof(GameInput));

			var manager = Obj("GameManager", null, typeof(ConfigCenter), typeof(ContentObserver), typeof(BacklogTexts),
				typeof(PresentQueue), typeof(Threads), typeof(Sounds), typeof(WordTimer), typeof(PseudoGame));
			manager.Add<GameManager>().resolution = new Vector2(1280, 720);
			manager.Add<FontManager>().Set("fontMaterial", Load<Material>("Materials/Font"))
				.Set("xmls", new List<TextAsset> { Load<TextAsset>("Font/charsets") });
			manager.Add<Style.StyleTable>();
			manager.Add<ObjectModel.Sprites>();
			// Both object lists are loaded: the main list first, then the gallery list that the
			// gallery scene loads alone.
			manager.Add<ObjectTable>().Set("objects", new List<TextAsset> { Load<TextAsset>("Objects/objects"), Load<TextAsset>("Objects/gallery") });
			manager.Add<Parser>().Set("collection", Load<TextAsset>("Collection/collection"));

			// Each chained Set gives the Objects component the prefab for one kind of scenario
			// object, each with its controller and renderer components.
			Obj("Objects", null).Add<Objects>()
				.Set("segmentPrefab", Prefab("Segment", typeof(SegmentController), typeof(SpriteRenderer)))
				.Set("transitionImage", Prefab("TransitionImage", typeof(TransitionController), typeof(Renderer)))
				.Set("moviePrefab", Prefab("Movie", typeof(MovieController), typeof(Renderer)))
				.Set("mobileMoviePrefab", Prefab("MobileMovie", typeof(MobileMovieController), typeof(MMT.MobileMovieTexture), typeof(Renderer)))
				.Set("objectPrefab", Prefab("Object", typeof(ActionController), typeof(SingleImageController)))
				.Set("screenPrefab", Prefab("Screen", typeof(ActionController), typeof(ScreenController), typeof(Renderer)))
				.Set("tile4Prefab", Prefab("Tile4", typeof(Tile4Controller), typeof(Renderer)))
				.Set("patcheryPrefab", Prefab("Patchery", typeof(PatcheryController), typeof(Renderer)))
				.Set("layerSetCameraPrefab", Prefab("LayerSet", typeof(Camera), typeof(ActionController), typeof(LayerSetController)))
				.Set("rootCameraPrefab", Prefab("RootLayerSet", typeof(Camera), typeof(ActionController), typeof(LayerSetController)));

			var curtain = Obj("Curtain", null, typeof(Renderer));
			curtain.renderer.material = Load<Material>("Materials/Default");
			curtain.Add<Curtain>().Set("delay", 0.2f).Set("duration", 0.6f);

			// Message window: the window image, the text (final lines and fading characters), the wait and auto icons.
			var window = Obj("MessageWindow", null, typeof(Animator));
			var windowImage = Obj("WindowImage", window, typeof(SpriteRenderer));
			// The window image's own SpriteRenderer is passed in explicitly, and the image starts
			// fully opaque.
			windowImage.Add<WindowImageController>().Set("_renderer", windowImage.GetComponent<SpriteRenderer>()).animatedOpacity = 1f;
			var message = Obj("Message", window).Add<MessageController>();
			message.defaultInterval = 0.05f;
			// The message gets two line sets: textLines uses the plain TextLinesController, and
			// messageLines uses the MessageLinesController variant chosen by the single flag.
			message.Set("charPrefab", CharPrefab("Char"))
				.Set("textLines", Lines("TextLines", message.gameObject))
				.Set("messageLines", Lines("MessageLines", message.gameObject, true));
			var wait = Obj("Wait", window, typeof(SpriteRenderer));
			// The wait icon starts hidden.
			wait.SetActive(false);
			window.Add<MessageWindowController>().Set("anime", window.GetComponent<Animator>()).Set("message", message)
				.Set("wait", wait).Set("autoPlay", Obj("AutoPlay", window).Add<SpriteRenderer>());

			// Choices use the same text prefab shape as message characters, with an
			// OptionController added.
			var option = CharPrefab("Option");
			option.Add<OptionController>();
			Obj("Select", null).Add<SelectController>().Set("optionPrefab", option);

			// The main thread starts from scenario id 1.
			Obj("MainThread", null).Add<MainThreadController>().Set("initialScenarioId", 1);

			Obj("Camera", null, typeof(Camera));
			GUISound();

			var root = Obj("UI Root", null, typeof(UIRoot));
			Backlog(root);
			var dialogs = Obj("DialogPanel", root, typeof(UIPanel));
			Dialogs(dialogs, input);
			TempWindows(Obj("TempWindowPanel", root, typeof(UIPanel)));
			SideMenu(Obj("ControlPanel", root, typeof(UIPanel)), input);
			// Runs before Activate, so the newer controller, its canvas and its menu are activated
			// with the rest of the scene.
			NewerScenes.Novel();
			Activate();
		}

		// A text object as CharactersController draws it.
		static GameObject CharPrefab(string name)
		{
			return Prefab(name, typeof(TextMesh), typeof(Renderer), typeof(CharactersController));
		}

		static Helper.TextLinesController Lines(string name, GameObject parent, bool single = false)
		{
			var go = Obj(name, parent);
			// The single flag picks the subclass; the return type is the base class, so both kinds
			// can go to the same linePrefab setup.
			Helper.TextLinesController lines = single ? go.Add<MessageLinesController>() : go.Add<Helper.TextLinesController>();
			return lines.Set("linePrefab", CharPrefab("Line"));
		}

		// The backlog, in UI pixels: rows stack upward from the bottom of the screen, the newest first.
		static void Backlog(GameObject root)
		{
			var backlog = Obj("Backlog", root, typeof(UIPanel));
			var screen = Obj("BacklogScreen", backlog).Add<UIWidget>();
			var scroll = Obj("Scroll View", backlog, typeof(UIPanel), typeof(UIScrollView), typeof(SpringPanel));
			scroll.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
			var list = Obj("List", scroll, typeof(BacklogSnap));
			// In a 1280x720 UI centred on zero, (-560, -270) is 80 pixels in from the left edge
			// (-640) and 90 pixels up from the bottom (-360).
			list.transform.localPosition = new Vector3(-560, -270, 0);
			var item = Prefab("BacklogItem");
			item.Add<BacklogItemController>()
				.Set("speaker", Obj("Speaker", item, typeof(TextMesh), typeof(Renderer)).Add<CharactersController>())
				.Set("textLines", Lines("Text", item));
			var ctrl = backlog.Add<BacklogScreen>();
			// At (580, 320) the close button sits 60 pixels in from the right edge and 40 down
			// from the top.
			Button("CloseButton", backlog, ctrl.OnCloseButton).transform.localPosition = new Vector3(580, 320, 0);
			// Group 0 fades the screen in from 0 to 1, and group 1 fades it out from 1 to 0.
			var show = Fade(screen.gameObject, 0, 0f, 1f);
			var hide = Fade(screen.gameObject, 1, 1f, 0f);
			// When the show fade ends, StopOpcity runs; when the hide fade ends, OnMyClear runs.
			show.onFinished.Add(new EventDelegate(ctrl.StopOpcity));
			hide.onFinished.Add(new EventDelegate(ctrl.OnMyClear));
			ctrl.Set("listObject", list).Set("itemPrefab", item).Set("screen", screen)
				.Set("scrollView", scroll.GetComponent<UIScrollView>()).Set("showTween", show).Set("hideTween", hide);
			// The backlog starts hidden: its controller is disabled and each direct child is
			// deactivated, while the Backlog object itself stays active.
			ctrl.enabled = false;
			foreach (Transform t in backlog.transform) t.gameObject.SetActive(false);
		}

		// The dialogs DialogController shows over a darkened screen.
		public static void Dialogs(GameObject parent, GameObject input)
		{
			// The input may be null, as the gallery, splash, title and ending builders pass it.
			var dc = Obj("DialogController", parent).Add<DialogController>();
			Obj("DialogScreen", dc.gameObject, typeof(UITexture)).SetActive(false);
			// One button prefab is shared by the controller, the yes dialog and the yes/no dialog.
			var button = Prefab("DialogButton", typeof(UIButton), typeof(BoxCollider), typeof(UISprite), typeof(ButtonAudioController));
			Label("Label", button);
			dc.buttonPrefab = button;
			dc.gameInput = input;
			dc.noButtonPrefab = Dialog("DialogNoButton", typeof(DialogBase));
			dc.yesPrefab = Dialog("DialogYes", typeof(DialogYes));
			dc.yesPrefab.GetComponent<DialogYes>().buttonPrefab = button;
			dc.yesnoPrefab = Dialog("DialogYesNo", typeof(DialogYesNo));
			dc.yesnoPrefab.GetComponent<DialogYesNo>().buttonPrefab = button;
			// The error prefab gets no dialog component and no fade tweens, only its two labels.
			dc.errorPrefab = Prefab("DialogError");
			Label("ErrorTitleLabel", dc.errorPrefab);
			Label("ErrorBodyLabel", dc.errorPrefab);
		}

		// A dialog prefab: its fades, a back sprite and its message label.
		public static GameObject Dialog(string name, System.Type type)
		{
			var go = Prefab(name, type);
			DialogTweens(go);
			Obj("Sprite", go, typeof(UISprite));
			Label("Label", go);
			return go;
		}

		public static GameObject Close(GameObject dialog)
		{
			// The handler looks up the clicked DialogBase when pressed, rather than holding the
			// prefab, so one helper serves every dialog built from these prefabs.
			return Button("CloseButton", dialog, () => Clicked<DialogBase>().HideDialogue(), "Close");
		}

		// The side menu's dialogs.
		public static TempWindowController TempWindows(GameObject parent)
		{
			var go = Obj("TempWindowController", parent);
			var screen = Obj("WindowScreen", go, typeof(UITexture));
			// The darkening screen starts hidden.
			screen.SetActive(false);
			var twc = go.Add<TempWindowController>();
			twc.windowScreen = screen;

			twc.lifeDialogPrefab = Dialog("LifePointDialog", typeof(LifePointDialog));
			Label("LifeIndicator", twc.lifeDialogPrefab);
			// This point button has an empty handler and an empty caption.
			Button("GetPointButton_1", twc.lifeDialogPrefab, () => { }, "");
			Button("PointGetWallButton", twc.lifeDialogPrefab, () => Clicked<LifePointDialog>().ShowPointGetWallDialog(), "Offers");
			Close(twc.lifeDialogPrefab);
			twc.lifeDialogPrefab.GetComponent<LifePointDialog>().dailyBonusPrefab = ServerJobScenes.DailyBonus();

			twc.saveDialogPrefab = Dialog("SaveLoadPanel", typeof(SaveLoadPanel));
			Label("SaveOrLoadLabel", twc.saveDialogPrefab);
			// The save list is a one-column grid starting at y = 270.
			Column(Obj("Scroll View", twc.saveDialogPrefab, typeof(UIScrollView)), 270f);
			Close(twc.saveDialogPrefab);
			var panel = Prefab("DataPanel", typeof(UISprite), typeof(UIButton), typeof(BoxCollider));
			Fade(panel, 1, 1f, 0f);
			foreach (var n in new[] { "SaveNumberLabel", "SaveDateLabel", "SaveDesctiptionLabel" }) Label(n, panel);
			Obj("ScreenShotTexture", panel, typeof(UITexture));
			twc.saveDialogPrefab.GetComponent<SaveLoadPanel>().dataPanel = panel;

			twc.configDialogPrefab = Dialog("DialogConfig", typeof(DialogConfig));
			var grid = Column(Obj("Scroll View", twc.configDialogPrefab, typeof(UIScrollView)), 0f);
			foreach (var n in new[] { "0_BGM", "1_SE", "3_Autoplay", "4_Message", "6_Window" })
				Obj("Slider", Obj(n, grid), typeof(UISlider)).Add<UISprite>().width = 400;
			// Volume sliders apply at once; the others are stored when the dialog closes.
			grid.transform.FindChild("0_BGM").GetComponentInChildren<UISlider>().onChange.Add(new EventDelegate(() => Config().OnChangeBgmSlider()));
			grid.transform.FindChild("1_SE").GetComponentInChildren<UISlider>().onChange.Add(new EventDelegate(() => Config().OnChangeSeSlider()));
			foreach (var n in new[] { "7_Movie", "8_Push" }) {
				// Substring(2) drops the number prefix: "7_Movie" becomes "MovieToggle", and
				// "8_Push" becomes "PushToggle".
				var toggle = Obj(n.Substring(2) + "Toggle", Obj(n, grid), typeof(BoxCollider));
				toggle.Add<SlideToggle>().Set("foregroundSprite", Obj("Foreground", toggle).Add<UISprite>())
					.Set("backgroundSprite", Obj("Background", toggle).Add<UISprite>()).Set("thumbSprite", Obj("Thumb", toggle).Add<UISprite>());
			}
			Button("ResetButton", twc.configDialogPrefab, () => Clicked<DialogConfig>().OnResetButton(), "Reset");
			Close(twc.configDialogPrefab);

			twc.submitPrefab = Dialog("DialogSubmitForm", typeof(DialogSubmitForm));
			foreach (var n in new[] { "Mail address", "Body" }) {
				var field = Label(n, twc.submitPrefab);
				// Each form field is a label with a collider and a UIInput whose label is that
				// same label, so touching it gives typed text a place to go.
				field.gameObject.Add<BoxCollider>();
				field.gameObject.Add<UIInput>().label = field;
			}
			Button("SendButton", twc.submitPrefab, () => Clicked<DialogSubmitForm>().OnSendButton(), "Send");
			Close(twc.submitPrefab);

			// The credit dialog uses the plain DialogBase with only a close button.
			twc.creditPrefab = Dialog("DialogCredit", typeof(DialogBase));
			Close(twc.creditPrefab);
			return twc;
		}

		// The left side menu: its button, the items routed by their number, and the outside-tap catcher.
		static void SideMenu(GameObject parent, GameObject input)
		{
			var bar = Obj("SideMenuBaseSprite", parent, typeof(UITexture));
			var menu = bar.Add<SideMenuBar>();
			menu.gameInput = input;
			menu.spacingDummyPrefab = Prefab("SpacingDummy", typeof(UIWidget));
			Obj("LeftSideMenuHideTexture", parent, typeof(UITexture));
			// Menu slides in from off the left edge; the button fades in with the window (group 2) and out (group 3).
			bar.transform.localPosition = new Vector3(-960, 0, 0);
			// Off the left edge (half-width 640), -960 hides the bar; group 0 slides it in to
			// -500, and group 1 slides it back.
			Slide(bar, 0, -960f, -500f);
			Slide(bar, 1, -500f, -960f);
			var fall = Obj("FallThrough", parent).Add<FallThroughManager>();
			var lmenu = Button("LMenuButton", parent, menu.OnMenuButton);
			// The menu button has two click handlers: one opens the menu, the other turns on the
			// fall-through catcher for the next outside tap.
			lmenu.GetComponent<UIButton>().onClick.Add(new EventDelegate(fall.EnableFallThrough));
			lmenu.transform.localPosition = new Vector3(-600, 320, 0);
			// Alpha groups 0 and 1 are created with their default values.
			Tween<TweenAlpha>(lmenu, 0);
			Tween<TweenAlpha>(lmenu, 1);
			Fade(lmenu, 2, 0f, 1f);
			Fade(lmenu, 3, 1f, 0f);
			// The point panel row comes first, then the ten item buttons, in 60-pixel rows
			// starting at y = 300.
			var grid = Column(Obj("Scroll View", bar, typeof(UIScrollView)), 300f);
			Label("PointLabel", Obj("00_PointPanel", grid, typeof(UIWidget)));
			foreach (var n in new[] { "01_LifeButton", "02_HideWindowButton", "03_AutoButton", "04_BacklogButton", "05_SaveButton",
				"06_LoadButton", "07_TitleButton", "08_ConfigButton", "09_SupportButton", "10_ContactButton" })
				Button(n, grid, menu.OnSideMenuButton);
		}

		/// <summary>
		/// The config dialog is looked up at the moment a volume slider changes, so it is whichever
		/// instance exists then.
		/// </summary>
		static DialogConfig Config() { return (DialogConfig)Object.FindObjectOfType(typeof(DialogConfig)); }

		// A grid of one column of 60-pixel rows starting at y.
		static GameObject Column(GameObject parent, float y)
		{
			var grid = Obj("Grid", parent).Add<UIGrid>();
			grid.arrangement = UIGrid.Arrangement.Vertical;
			// UIGrid places the rows 60 pixels apart along the vertical arrangement.
			grid.cellHeight = 60f;
			grid.transform.localPosition = new Vector3(0, y, 0);
			return grid.gameObject;
		}

		/// <summary>
		/// Returns the tween so callers can attach finish handlers, as the backlog does.
		/// </summary>
		static TweenAlpha Fade(GameObject go, int group, float from, float to)
		{
			var t = Tween<TweenAlpha>(go, group);
			t.from = from;
			t.to = to;
			return t;
		}

		/// <summary>
		/// Moves only along x, with y and z fixed at 0, and returns nothing.
		/// </summary>
		static void Slide(GameObject go, int group, float from, float to)
		{
			var t = Tween<TweenPosition>(go, group);
			t.from = new Vector3(from, 0, 0);
			t.to = new Vector3(to, 0, 0);
		}
	}
}
