using Controller;
using UnityEngine;
using static Example.Scenes;

namespace Example
{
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
