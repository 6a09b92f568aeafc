/*
 * Places the message window from the default style and animates its open and closed state, its
 * wait indicator and the auto-play icon. Open and Close set the animator flag, fade the side menu
 * button, record the window state in PseudoGame, and start the icon fade that Update advances each
 * frame. ShowWindow and HideWindow instead shift the window by 100 units on y, so they have to be
 * called in pairs for the window to return to its place.
 */
using UnityEngine;
using Style;

namespace Controller
{
/**
 * メッセージウィンドウをアニメーションさせるクラス
 **/
public class MessageWindowController : MonoBehaviour
{
	[SerializeField]
	Animator anime;
	[SerializeField]
	MessageController message;
	[SerializeField]
	GameObject wait;
	[SerializeField]
	SpriteRenderer autoPlay;

	float autoPlayAlpha;
	int autoPlayDelayCount;
	bool autoPlayFading,isFadein;

	public MessageController Message {
		get { return message; }
	}

	/***
	 * 初期化処理
	 * 
	 * 読み込んだスタイルに順じてメッセージの位置を決め、
	 * 自動再生アイコンを非表示にする
	 * */
	void Start()
	{
		autoPlayAlpha = 0f;
		autoPlayFading = isFadein = false;
		autoPlayDelayCount = 0;
		Color col = autoPlay.color;
		col.a = 0f;
		autoPlay.color = col;

		MessageWindowStyle style = Singleton<StyleTable>.Instance.FindMessage("default");
		transform.localPosition = Utility.NormalToWorldLocation(style.Position);
		// The message object sits at the window origin; the text box offset from the style is
		// applied through message.Position.
		message.transform.localPosition = Vector2.zero;
		message.Position = Utility.NormalToWorldScale(style.Message.Position);
		message.Width = style.Message.Width;
		message.LineHeight = style.Message.LineHeight;
		// The speaker entry is optional in the style; without it speakerPosition keeps its
		// existing value.
		if(style.Speaker != null) {
			message.speakerPosition = Utility.NormalToWorldScale(style.Speaker.Position);
		}
	}

	/**
	 * 自動再生アイコンのアニメーション
	 * */
	void Update()
	{
		if(autoPlayFading) {
			if(isFadein) {
				//少しだけ待つ
				if(autoPlayDelayCount < 30) {
					autoPlayDelayCount++;
					return;
				}
				autoPlayAlpha += 0.08f;
				if(autoPlayAlpha > 1f) {
					autoPlayFading = false;
				}
			}else{
				// A fade-out falls 0.08 per frame from the current alpha and stops once alpha is
				// below zero.
				autoPlayAlpha -= 0.08f;
				if(autoPlayAlpha < 0f) {
					autoPlayFading = false;
				}
			}
			Color col = autoPlay.color;
			col.a = autoPlayAlpha;
			autoPlay.color = col;
		}
	}

	//メッセージウィンドウを開く
	public void Open()
	{
		anime.SetBool("isOpen", true);
		Singleton<SideMenuBar>.Instance.FadeInMenuButton(0.5f);
		// Only Open resets the delay count, so only fade-ins wait before starting.
		autoPlayDelayCount = 0;
		autoPlayFading = true;
		isFadein = true;
		Singleton<PseudoGame>.Instance.SetWindowState(true);
	}

	//メッセージウィンドウを閉じる
	public void Close()
	{
		anime.SetBool("isOpen", false);
		Singleton<SideMenuBar>.Instance.FadeOutMenuButton(0.2f);
		autoPlayFading = true;
		isFadein = false;
		Singleton<PseudoGame>.Instance.SetWindowState(false);
	}

	/***
	 * 待機モードに移行する
	 * */
	public void ShowWait()
	{
		wait.SetActive(true);
	}

	//待機モードを抜ける
	public void HideWait()
	{
		wait.SetActive(false);
	}

	//自動再生アイコンを表示する
	public void ShowAuto()
	{
		// This switches the renderer, separately from the alpha that Update fades.
		autoPlay.enabled = true;
	}

	//自動再生アイコンを非表示にする
	public void HideAuto()
	{
		autoPlay.enabled = false;
	}

	//メッセージを表示する
	public void ShowWindow()
	{
		Vector3 pos = transform.localPosition;
		pos.y += 100;
		transform.localPosition = pos;
		Singleton<SideMenuBar>.Instance.FadeInMenuButton(0f);
	}

	//メッセージを非表示にする
	public void HideWindow()
	{
		Vector3 pos = transform.localPosition;
		pos.y -= 100;
		transform.localPosition = pos;
		Singleton<SideMenuBar>.Instance.FadeOutMenuButton(0f);
	}

}
}
