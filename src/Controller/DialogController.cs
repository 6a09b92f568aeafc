/*
 * Spawns dialog prefabs as children of this object with NGUITools.AddChild. It fills them through
 * DialogYes or DialogYesNo Set, or by looking up their labels directly, and shows the shared
 * DialogScreen backdrop behind them. Every Show method except ShowErrorDialog also disables
 * gameInput while the dialog is up. Closing is split in two: HideAndVanishDialog hides the open
 * dialog found by its clone name, and the screen methods hide the backdrop. DeactiveScreen brings
 * gameInput back after one second, while HideScreen and JustVanishAct leave it off. Awake has to
 * run before any other method, because they all use screen.
 */
namespace Controller
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using LanmeTia.Json;
	
	public class DialogController : MonoBehaviour
	{
		public GameObject noButtonPrefab;
		public GameObject yesPrefab;
		public GameObject yesnoPrefab;
		public GameObject submitFromPrefab;
		public GameObject errorPrefab;
		public GameObject gameInput;					//ゲームインプット
		public GameObject buttonPrefab;

		private Transform screen;
		/// <summary>
		/// Each read builds a new delegate that hides the backdrop first and then the open dialog.
		/// It never re-enables gameInput, unlike DeactiveScreen.
		/// </summary>
		public Action JustVanishAct
		{
			get
			{
				return () => {
					HideScreen();
					HideAndVanishDialog();
				};
			}
		}
		
		private void Awake()
		{
			//ダイアログが出てる時に背面が暗くなるようにすでに再生成してる。
			this.screen = this.transform.FindChild("DialogScreen");
			// The backdrop is set up once here and shared by every dialog. Later calls only toggle
			// it with SetActive.
			screen.GetComponent<UITexture>().mainTexture = Utility.SmallestTexture(Utility.ScreenColor());
		}
	
		/// <summary>ボタンなしダイアログ</summary>
		public void ShowNoButtonDialog(string text)
		{
			// The prefab's first child UILabel receives the text. With no buttons, this dialog
			// stays up until HideAndVanishDialog closes it.
			GameObject obj = NGUITools.AddChild(gameObject, noButtonPrefab);
			obj.GetComponentInChildren<UILabel>().text = text;
			obj.GetComponent<DialogBase>().ShowDialogue();
			screen.gameObject.SetActive(true);
		
			// The null check lets scenes that have no gameInput object still use the dialogs.
			if(gameInput != null) gameInput.SetActive(false);
		}
	
		/// <summary>Okボタンが1個付いたダイアログ</summary>
		/// アラートダイアログ最初期
		public void ShowYesDialog(string text, string bLabel, Action func)
		{
			GameObject obj = NGUITools.AddChild(gameObject, yesPrefab);
			obj.gameObject.GetComponent<DialogYes>().Set(text,  bLabel, func);
			obj.GetComponent<DialogYes>().ShowDialogue();
			screen.gameObject.SetActive(true);
			if(gameInput != null) gameInput.SetActive(false);
		}
		/// <summary>Okとキャンセルボタンが1個付いたダイアログ</summary>
		public void ShowYesNoDialog(string text, string b1label, Action func1, string b2label, Action func2)
		{
			// The two-, three- and four-button overloads all forward their label and action pairs
			// to the matching DialogYesNo.Set, which stacks the buttons and grows the background.
			GameObject obj = NGUITools.AddChild(gameObject, yesnoPrefab);
			obj.GetComponent<DialogYesNo>().Set(text,  b1label, func1, b2label, func2);
			obj.GetComponent<DialogYesNo>().ShowDialogue();
			screen.gameObject.SetActive(true);
			if(gameInput != null) gameInput.SetActive(false);
		}

		public void ShowYesNoDialog(string text, string b1label, Action func1, string b2label, Action func2, string b3label, Action func3)
		{
			GameObject obj = NGUITools.AddChild(gameObject, yesnoPrefab);
			obj.GetComponent<DialogYesNo>().Set(text,  b1label, func1, b2label, func2, b3label, func3);
			obj.GetComponent<DialogYesNo>().ShowDialogue();
			screen.gameObject.SetActive(true);
			if(gameInput != null) gameInput.SetActive(false);
		}

		public void ShowYesNoDialog(string text, string b1label, Action func1, string b2label, Action func2, string b3label, Action func3, string b4label, Action func4)
		{
			GameObject obj = NGUITools.AddChild(gameObject, yesnoPrefab);
			obj.GetComponent<DialogYesNo>().Set(text,  b1label, func1, b2label, func2, b3label, func3, b4label, func4);
			obj.GetComponent<DialogYesNo>().ShowDialogue();
			screen.gameObject.SetActive(true);
			if(gameInput != null) gameInput.SetActive(false);
		}
		
		/// <summary>
		/// The button comes from this controller's buttonPrefab, and every EventDelegate in event1
		/// is added to its onClick, so an empty list gives a button that does nothing. The backdrop
		/// is shown before the panel is created, and gameInput is not touched.
		/// </summary>
		public void ShowErrorDialog(string titleText, string bodyText, string b1label, List<EventDelegate> event1)
		{
			screen.gameObject.SetActive(true);
			GameObject obj = NGUITools.AddChild(gameObject, errorPrefab);
			obj.transform.FindChild("ErrorTitleLabel").GetComponent<UILabel>().text = titleText;
			obj.transform.FindChild("ErrorBodyLabel").GetComponent<UILabel>().text = bodyText;

			GameObject remedyObj = NGUITools.AddChild(obj, buttonPrefab);
			remedyObj.GetComponentInChildren<UILabel>().text = b1label;
			foreach(EventDelegate ev in event1) remedyObj.GetComponent<UIButton>().onClick.Add(ev);
			remedyObj.transform.localPosition = new Vector3(0.0f, -158f, -1f);
		}
		
		public void DeactiveScreen()
		{
			Debug.Log("Deactivation");
			screen.gameObject.SetActive(false);
			// Input comes back one second after the backdrop hides, through the coroutine below.
			if(gameInput != null) StartCoroutine(DelayedActivationOfGameInput());
		}
		
		public void HideScreen()
		{
			screen.gameObject.SetActive(false);
		}
		
		public void ActivateScreen()
		{
			screen.gameObject.SetActive(true);
		}
		
		private IEnumerator DelayedActivationOfGameInput()
		{
			yield return new WaitForSeconds(1f);
			Debug.Log("delayed");
			gameInput.SetActive(true);
		}
		
		/// <summary>
		/// アラートが表示状態であれば非表示にする。
		/// 非表示にしたアラートは自動的に削除される。
		/// </summary>
		public void HideAndVanishDialog()
		{
			Debug.Log("Dialog Hide");
			// Dialogs are searched by the default names Unity gives instantiated prefabs, in the
			// order YesNo, Yes, NoButton. Only the first match is hidden, so when several dialogs
			// are open each call closes one.
			GameObject obj = GameObject.Find("DialogYesNo(Clone)");
			if(obj != null) { obj.GetComponent<DialogYesNo>().HideDialogue(); return; }
			obj = GameObject.Find("DialogYes(Clone)");
			if(obj != null) { obj.GetComponent<DialogYes>().HideDialogue(); return; }
			obj = GameObject.Find("DialogNoButton(Clone)");
			if(obj != null) { obj.GetComponent<DialogBase>().HideDialogue(); return; }
		}
	}
}
