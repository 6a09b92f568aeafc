/*
 * Fills a multi-button dialog. Each Set overload writes the message, stacks buttons from
 * buttonPrefab 90 units apart starting at y -60, and resizes the background sprite to fit. Each
 * larger overload first calls the next smaller one, then adds one button and enlarges the sprite,
 * so the last resize wins. List overloads attach every EventDelegate given, and Action overloads
 * wrap one callback that runs only on click.
 */
namespace Controller
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	
	/// <summary>「はい」「いいえ」ボタン付きダイアログ</summary>
	public class DialogYesNo : DialogBase
	{
		public GameObject buttonPrefab;
		
		public void Set(string text, string b1label, List<EventDelegate> event1, string b2label, List<EventDelegate> event2)
		{
			// Two buttons fit a 600x400 background. The three- and four-button overloads later
			// resize the child named Sprite to 600x580 and 600x700.
			transform.GetComponentInChildren<UISprite>().SetDimensions(600, 400);
			gameObject.GetComponentInChildren<UILabel>().text = text;
			
			//1つ目のボタン
			GameObject firstButton = NGUITools.AddChild(gameObject, buttonPrefab);
			firstButton.GetComponentInChildren<UILabel>().text = b1label;
			// Every delegate in the list is attached, and an empty list gives a button with no
			// click handler.
			foreach(EventDelegate e in event1) firstButton.GetComponent<UIButton>().onClick.Add(e);
			firstButton.transform.localPosition = new Vector3(0.0f, -60f, 0f);
			
			//2つ目のボタン
			GameObject secondButton = NGUITools.AddChild(gameObject, buttonPrefab);
			secondButton.GetComponentInChildren<UILabel>().text = b2label;
			foreach(EventDelegate e in event2) secondButton.GetComponent<UIButton>().onClick.Add(e);
			secondButton.transform.localPosition = new Vector3(0.0f, -150f, 0f);
		}

		public void Set(string text, string b1label, Action func1, string b2label, Action func2)
		{
			transform.GetComponentInChildren<UISprite>().SetDimensions(600, 400);
			gameObject.GetComponentInChildren<UILabel>().text = text;
			
			//1つ目のボタン
			GameObject firstButton = NGUITools.AddChild(gameObject, buttonPrefab);
			firstButton.GetComponentInChildren<UILabel>().text = b1label;
			// The lambda defers func1 until the click, so nothing from the caller runs during Set.
			firstButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func1()));
			firstButton.transform.localPosition = new Vector3(0.0f, -60f, 0f);
			
			//2つ目のボタン
			GameObject secondButton = NGUITools.AddChild(gameObject, buttonPrefab);
			secondButton.GetComponentInChildren<UILabel>().text = b2label;
			secondButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func2()));
			secondButton.transform.localPosition = new Vector3(0.0f, -150f, 0f);
		}
		
		public void Set(string text, string b1label, List<EventDelegate> event1, string b2label, List<EventDelegate> event2, string b3label, List<EventDelegate> event3)
		{
			// The two-button layout is built first, so this method only appends the third button
			// at y -240 (-150 minus 90).
			Set(text, b1label, event1, b2label, event2);

			//3つ目のボタン
			GameObject thirdButton = NGUITools.AddChild(gameObject, buttonPrefab);
			thirdButton.GetComponentInChildren<UILabel>().text = b3label;
			foreach(EventDelegate e in event3) thirdButton.GetComponent<UIButton>().onClick.Add(e);
			thirdButton.transform.localPosition = new Vector3(0.0f, -240f, 0f);
			
			// The height grows from 400 to 580 to hold the third button. This must follow the base
			// call, which sets 400.
			transform.FindChild("Sprite").GetComponent<UISprite>().SetDimensions(600, 580);
		}

		public void Set(string text, string b1label, Action func1, string b2label, Action func2, string b3label, Action func3)
		{
			Set(text, b1label, func1, b2label, func2);

			//3つ目のボタン
			GameObject thirdButton = NGUITools.AddChild(gameObject, buttonPrefab);
			thirdButton.GetComponentInChildren<UILabel>().text = b3label;
			thirdButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func3()));
			thirdButton.transform.localPosition = new Vector3(0.0f, -240f, 0f);
			
			transform.FindChild("Sprite").GetComponent<UISprite>().SetDimensions(600, 580);
		}
		
		public void Set(
		string text, 
		string b1label, List<EventDelegate> event1, 
		string b2label, List<EventDelegate> event2, 
		string b3label, List<EventDelegate> event3,
		string b4label, List<EventDelegate> event4
		)
		{
			// Reuses the three-button layout, then adds the fourth button at y -330 and raises the
			// background height to 700.
			Set(text, b1label, event1, b2label, event2, b3label, event3);
			
			//4つ目のボタン
			GameObject fourthButton = NGUITools.AddChild(gameObject, buttonPrefab);
			fourthButton.GetComponentInChildren<UILabel>().text = b4label;
			foreach(EventDelegate e in event4) fourthButton.GetComponent<UIButton>().onClick.Add(e);
			fourthButton.transform.localPosition = new Vector3(0.0f, -330f, 0f);
			
			transform.FindChild("Sprite").GetComponent<UISprite>().SetDimensions(600, 700);
		}

		public void Set(string text, string b1label, Action func1, string b2label, Action func2, string b3label, Action func3, string b4label, Action func4)
		{
			// Follows the same chain as the list overload: two buttons, then three, then the
			// fourth.
			Set(text, b1label, func1, b2label, func2, b3label, func3);

			//4つ目のボタン
			GameObject fourthButton = NGUITools.AddChild(gameObject, buttonPrefab);
			fourthButton.GetComponentInChildren<UILabel>().text = b4label;
			fourthButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func4()));
			fourthButton.transform.localPosition = new Vector3(0.0f, -330f, 0f);
			
			transform.FindChild("Sprite").GetComponent<UISprite>().SetDimensions(600, 700);
		}
	}
}
