/*
 * Types message text out character by character. Each character gets a counter in a SkippableQueue
 * that, after a staggered start, shows a fading-in glyph from messageLines and, when finished,
 * replaces it with a settled glyph in textLines. Characters not yet settled wait in order in
 * invisibleChars, with '\0' marking a line break, and PopChar moves the front one across. Skipping
 * the queue runs its callback, which settles every remaining character at once. Clear resets both
 * line sets, the speaker and the queue, and must run before AddText because it creates the queue;
 * Start calls it and hooks up the speed slider.
 */
using UnityEngine;
using System.Collections.Generic;
using Helper;

namespace Controller
{
public class MessageController : MonoBehaviour
{
	[SerializeField]
	GameObject charPrefab;
	[SerializeField]
	TextLinesController textLines;
	[SerializeField]
	MessageLinesController messageLines;

	public Vector2 speakerPosition = Vector2.zero;
	public float defaultInterval;
	public float defaultDuration = 0.1f;

	private CharactersController speaker;
	private List<char> invisibleChars;
	private SkippableQueue queue;

	/// <summary>
	/// speedRatio is 1 minus the configured message speed, so a speed of 0.75 makes both interval
	/// and fade duration a quarter of their defaults.
	/// </summary>
	private float speedRatio;	
	

	private float Interval {
		get { return defaultInterval * speedRatio; }
	}
	
	private float Duration {
		get { return defaultDuration * speedRatio; }
	}

	/**
	 * メッセージボックスの位置
	 * */
	public Vector2 Position {
		set { textLines.transform.localPosition = value; }
	}

	/**
	 * メッセージボックスのサイズ
	 * */
	public float Width {
		set {
			textLines.lineWidth = value;
			messageLines.lineWidth = value; }
	}
	
	public float LineHeight {
		set {
			textLines.lineHeight = value;
			messageLines.lineHeight = value; }
	}

	/**
	 * メッセージウィンドウで使う書体
	 * */
	public CharacterSet CharacterSet {
		set {
			textLines.CharacterSet = value;
			messageLines.CharacterSet = value;
		}
	}

	/**
	 * キャラクタカラー
	 * */
	public Color Color {
		set {
			if(speaker != null)
				speaker.Color = value;
			textLines.Color = value;
			messageLines.Color = value;
		}
	}

	/**
	 * 画面クリア
	 * */
	public void Clear()
	{
		invisibleChars.Clear();
		messageLines.Clear();
		textLines.Clear();
		Speaker = null;

		//キューリセット
		if(queue != null) {
			// The old queue component is replaced, so counters still pending from earlier text do
			// not carry over.
			Destroy(queue);
		}
		queue = gameObject.AddComponent<SkippableQueue>();
		queue.CallBack = () => {
			while(invisibleChars.Count > 0) {
				PopChar();
			}
		};
	}
	
	public void Skip()
	{
		queue.Skip();
	}

	public float AddText(string text, float paddingTime)
	{
		for(int i=0;i<text.Length;i++) {
			CreateTextObject(text, i, paddingTime);
		}
		// The result is the character count times the interval minus the padding: 5 characters at
		// interval 0.05 with padding 0.1 give 0.25 - 0.1 = 0.15.
		return text.Length * Interval - paddingTime;
	}

	public void BreakLine()
	{
		messageLines.BreakLine();
		// The break is also queued in invisibleChars, so textLines breaks at the same point when
		// PopChar reaches it.
		invisibleChars.Add('\0');
	}

	public string Speaker {
		get { if(speaker != null) return speaker.Text; return null; }
		set {
			// Null or empty removes the speaker label; any other value replaces it with a new label
			// object.
			if(value != null && value.Length > 0) {
				if(speaker != null)
					Destroy(speaker.gameObject);
				GameObject obj = Instantiate(charPrefab) as GameObject;
				obj.name = "Speaker";
				obj.transform.parent = transform;
				obj.transform.localPosition = speakerPosition;
				speaker = obj.GetComponent<CharactersController>();
				speaker.CharacterSet = Singleton<FontManager>.Instance.FindCharSet();
				speaker.Text = value;
				speaker.Anchor = TextAnchor.UpperCenter;
			}else if(speaker != null) {
				Destroy(speaker.gameObject);
				speaker = null;
			}
		}
	}

	/**
	 * メッセージキューから一文字送る
	 * */
	public void PopChar()
	{
		// A pending break is applied together with the character after it, so one call can use two
		// entries.
		if(invisibleChars.Count > 0 && invisibleChars[0] == '\0') {
			textLines.BreakLine();
			invisibleChars.RemoveAt(0);
		}
		if(invisibleChars.Count > 0) {
			textLines.Add(invisibleChars[0]);
			invisibleChars.RemoveAt(0);
		}
	}

	/**
	 * 文字オブジェクトを生成する
	 * */
	private void CreateTextObject(string text, int index, float paddingTime)
	{
		char chr = text[index];
		CharactersController charController = null;
		// The position is taken now, at queue time, and reused when the glyph is created later in
		// CallFront.
		Vector2 position = messageLines.GetPosition(chr);		
		CancelableUpdateCounter counter = new CancelableUpdateCounter();
		//カウンタの初期値がゼロ以下なら遅延
		counter.Counter = paddingTime - Interval * index;
		counter.Duration = Duration;
		counter.CallFront = () => {
			charController = messageLines.Create(chr, position);
			// Index 5 with 'a' gives the name "005_a".
			charController.gameObject.name = string.Format("{0:D3}_{1}", index, chr);
			charController.renderer.enabled = true;
		};
		counter.CallUpdate = (float t) => {
			if(charController != null)
				charController.Material.SetFloat("_Opacity", t);
		};
		// Only a counter whose glyph was created settles a character here; otherwise the character
		// waits in invisibleChars for the queue callback or a later PopChar.
		counter.CallBack = () => {
			if(charController != null) {
				PopChar();
				Destroy(charController.gameObject);
			}
		};
		queue.Add(counter);
		invisibleChars.Add(chr);
	}

	private void Awake()
	{
		invisibleChars = new List<char>();
	}

	/**
	 * 初回アップデートでの処理
	 * */
	private void Start()
	{
		Clear();
		CharacterSet = Singleton<FontManager>.Instance.FindCharSet();
		ConfigCenter config = Singleton<ConfigCenter>.Instance;
		ConfigCenter.SliderCallBack callBack = (value) => {
			speedRatio = 1f - value;
		};
		// The callback is applied once with the current value, then registered so later slider
		// changes update speedRatio.
		callBack(config.MessageSpeed);
		config.MessageSpeedCallBack = callBack;
	}
}
}
