/*
 * Runs the main scenario thread. It binds touch gestures to advancing, opening the backlog and
 * hiding the message window, and it starts scenarios fresh, from a word inside a scenario, or from
 * save data. Only one GameInput handler is held at a time in inputEvent: HideWindow swaps the main
 * handler for a curtain-order handler that restores the window and main input on the next tap.
 * Loading a save clears messages and content, rebuilds layers, restores music and window state,
 * then starts the saved scenario, and input comes back only once the curtain has opened.
 */
using UnityEngine;
using System.Collections.Generic;
using Helper;
using Style;

namespace Controller
{
public class MainThreadController : ThreadController
{
	[SerializeField]
	int initialScenarioId = 1;
	GameInput.Event inputEvent;

	/**
	 * 入力イベントセット
	 * */
	#region ダウンアサイド/アップサイド/バックログ呼び出し/全パネル非表示

	//クリック入力
	public bool OnProceed(Vector2 pos)
	{
		// Sets the proceed flag from ThreadController and always reports the input as handled.
		proceed = true;
		return true;
	}

	//ダウン入力
	public bool OnProceedDownside(Vector2 pos)
	{
		// The screen is split at y = 240: a press at or above it advances here, while a release
		// below it advances in OnProceedUpside, so a tap at y 300 acts on press and at y 100 on
		// release.
		if(pos.y >= 240f)
		    return OnProceed(pos);
		return false;
	}

	//アップ入力
	public bool OnProceedUpside(Vector2 pos)
	{
		if(pos.y < 240f)
		    return OnProceed(pos);
		return false;
	}

	//スワイプ入力（バックログ呼び出し）
	public bool OnCallBacklog(Vector2 pos, Vector2 val)
	{
		// theta is the swipe's angle from vertical: val = (0, 5) gives atan2 = 90 degrees and
		// theta = 0, while a sideways swipe gives theta = 90. Only swipes within 20 degrees of
		// vertical that start below y 240 open the backlog; true is returned in every case.
		float theta = Mathf.Abs(Mathf.Abs(Mathf.Atan2(val.y, val.x)*Mathf.Rad2Deg) - 90f);
		if(val.magnitude > 0f && theta < 20f) {
			if(pos.y < 240f) {			
				if(!Singleton<BacklogScreen>.Instance.enabled) {
					Singleton<BacklogScreen>.Instance.enabled = true;
				}
			}
		}
		return true;
	}

	//ピンチ入力（メニューパネル他非表示）
	public bool OnHidePanels(Vector2 pos, float val)
	{
		if(val > 10f) {
			HideWindow();
		}
		return true;
	}
	#endregion

	//入力イベントをセットし、有効化する
	public void Enable()
	{
		inputEvent = Singleton<GameInput>.Instance.GetHandler(GameInput.HandleOrder.main);
		inputEvent.up = OnProceedUpside;
		inputEvent.down = OnProceedDownside;
		inputEvent.swipe = OnCallBacklog;
		inputEvent.pinch = OnHidePanels;
		// Holding Skip sends a long tap every frame, each one a request to advance.
		inputEvent.longTap = OnProceed;

		Debug.Log("main thread enabled");
	}

	//入力イベントを無効化
	public void Disable()
	{
		if(inputEvent != null)
			inputEvent.Remove();
		inputEvent = null;
		
		Debug.Log("main thread disabled");
	}

	//メッセージ非表示
	public void HideWindow()
	{
		// The main handler is removed first, so inputEvent can hold the curtain handler that
		// replaces it.
		Disable();
		
		Singleton<MessageWindowController>.Instance.HideWindow();

		//非表示画面で再度タップされた場合表示する
		inputEvent = Singleton<GameInput>.Instance.GetHandler(GameInput.HandleOrder.curtain);
		inputEvent.down = (point) => {
			Singleton<MessageWindowController>.Instance.ShowWindow();
			// The curtain handler removes itself before Enable installs the main handler again.
			inputEvent.Remove();
			inputEvent = null;			
			Enable();
			return true;
		};
	}

	/***
	 * シナリオ開始
	 * */
	#region スタートウィズ/ジャンプウィズ

	//指定されたIDのシナリオを開始
	public void StartWith(int scenarioId)
	{
		Container = new Scenario.Scenario(Singleton<Parser>.Instance.FindXml(scenarioId));
	}

	//指定されたシナリオからスキップして開始
	public void StartWith(int scenarioId, int wordId)
	{
		Scenario.Scenario scenario = new Scenario.Scenario(Singleton<Parser>.Instance.FindXml(scenarioId));
		scenario.SkipTo(wordId);
		Container = scenario;
	}

	//指定されたIDのシナリオを再生（カーテン切替はしない）
	public void JumpWith(int scenarioId)
	{
		Next = new Scenario.Scenario(Singleton<Parser>.Instance.FindXml(scenarioId));
		// The new scenario is set as Next, not Container, and the current container is cleared;
		// unlike LoadFrom, no curtain is shown.
		Container.Clear();
	}
	#endregion

	//セーブファイルからロードする
	public void LoadFrom(LocalSaveData data, bool initial)
	{
		if(initial) {
			InitialLoadFrom(data);
		}else{
			// Outside the initial load, sounds fade out over 1 second and a black curtain covers
			// the screen over 0.6 seconds before the load runs.
			Singleton<Sounds>.Instance.StopAll(1f);
			Curtain curtain = Singleton<Curtain>.Instance;
			curtain.Color = Color.black;
			curtain.Show(0.6f, () => {
				InitialLoadFrom(data);
			});
		}
	}

	private void InitialLoadFrom(LocalSaveData data)
	{
		// Input stays off for the whole load and is turned back on only in the curtain's Hide
		// callback below.
		Disable();

		Singleton<PseudoGame>.Instance.Data = data;

		Singleton<MessageController>.Instance.Clear();
		Singleton<ContentObserver>.Instance.Clear();
		
		//レイヤ作成
		Singleton<Objects>.Instance.LoadLayer(data);

		//BGMがあるなら鳴らす
		if(data.bgm != null) {
			Singleton<Sounds>.Instance.Play(data.bgm, 1f, 2f, -1, Sounds.Type.bgm);
		}

		//メッセージウィンドウの表示状態を反映
		if(data.openWindow)
			Singleton<MessageWindowController>.Instance.Open();

		// シナリオ開始
		StartWith(data.scenarioId, data.wordId);

		// カーテンが開き入力を有効化する
		Singleton<Curtain>.Instance.Hide(0.6f, () => {
			Enable();
		});
	}

	/***
	 * 開始処理
	 * 
	 * セーブファイルのロード失敗時は初期シナリオを再生
	 * 
	 * */
	protected override void Start()
	{
		if(!SaveManager.Instance.InitialLoad()) {
			// When no save loads, a jump request selects the scenario by name, otherwise the
			// serialized initialScenarioId is used; when the save does load, Enable is not called
			// here.
			StartWith(NovelUI.BaseNovelController.Jump ? Singleton<Parser>.Instance.FindId(NovelUI.BaseNovelController.JumpScenarioName) : initialScenarioId);
			Enable();
		}
		// The hand-off from the screen that loaded this scene is used once.
		NovelUI.BaseNovelController.Load = NovelUI.BaseNovelController.Jump = false;
		base.Start();
	}
}
}
