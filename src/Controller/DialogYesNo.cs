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
			// This is the two-button layout. Buttons sit 90 units apart: -60, -150, -240, -330.
			// The backing sprite grows with the count, with heights 400, 580 and 700.
			transform.GetComponentInChildren<UISprite>().SetDimensions(600, 400);
			// The text is set before any button is added, so the first UILabel found is the
			// dialog's own and not a button's.
			base.gameObject.GetComponentInChildren<UILabel>().text = text;
			
			//1つ目のボタン
			GameObject obj = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj.GetComponentInChildren<UILabel>().text = b1label;
			foreach(EventDelegate e in event1) obj.GetComponent<UIButton>().onClick.Add(e);
			obj.transform.localPosition = new Vector3(0.0f, -60f, 0f);
			
			//2つ目のボタン
			GameObject obj2 = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj2.GetComponentInChildren<UILabel>().text = b2label;
			foreach(EventDelegate e in event2) obj2.GetComponent<UIButton>().onClick.Add(e);
			obj2.transform.localPosition = new Vector3(0.0f, -150f, 0f);
		}

		public void Set(string text, string b1label, Action func1, string b2label, Action func2)
		{
			transform.GetComponentInChildren<UISprite>().SetDimensions(600, 400);
			base.gameObject.GetComponentInChildren<UILabel>().text = text;
			
			//1つ目のボタン
			GameObject obj = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj.GetComponentInChildren<UILabel>().text = b1label;
			// The funcs are called at click time, so a null only fails when that button is
			// pressed.
			obj.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func1()));
			obj.transform.localPosition = new Vector3(0.0f, -60f, 0f);
			
			//2つ目のボタン
			GameObject obj2 = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj2.GetComponentInChildren<UILabel>().text = b2label;
			obj2.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func2()));
			obj2.transform.localPosition = new Vector3(0.0f, -150f, 0f);
		}
		
		public void Set(string text, string b1label, List<EventDelegate> event1, string b2label, List<EventDelegate> event2, string b3label, List<EventDelegate> event3)
		{
			// The two-button Set runs first because it resets the sprite to 400 high. The third
			// button and the larger size must come after it. GetComponentInChildren and
			// FindChild("Sprite") must reach the same sprite.
			Set(text, b1label, event1, b2label, event2);

			//3つ目のボタン
			GameObject obj = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj.GetComponentInChildren<UILabel>().text = b3label;
			foreach(EventDelegate e in event3) obj.GetComponent<UIButton>().onClick.Add(e);
			obj.transform.localPosition = new Vector3(0.0f, -240f, 0f);
			
			transform.FindChild("Sprite").GetComponent<UISprite>().SetDimensions(600, 580);
		}

		public void Set(string text, string b1label, Action func1, string b2label, Action func2, string b3label, Action func3)
		{
			Set(text, b1label, func1, b2label, func2);

			//3つ目のボタン
			GameObject obj = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj.GetComponentInChildren<UILabel>().text = b3label;
			obj.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func3()));
			obj.transform.localPosition = new Vector3(0.0f, -240f, 0f);
			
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
			// This chains through the three-button Set, so all earlier buttons and sizes are
			// applied before the fourth.
			Set(text, b1label, event1, b2label, event2, b3label, event3);
			
			//4つ目のボタン
			GameObject obj = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj.GetComponentInChildren<UILabel>().text = b4label;
			foreach(EventDelegate e in event4) obj.GetComponent<UIButton>().onClick.Add(e);
			obj.transform.localPosition = new Vector3(0.0f, -330f, 0f);
			
			transform.FindChild("Sprite").GetComponent<UISprite>().SetDimensions(600, 700);
		}

		public void Set(string text, string b1label, Action func1, string b2label, Action func2, string b3label, Action func3, string b4label, Action func4)
		{
			Set(text, b1label, func1, b2label, func2, b3label, func3);

			//4つ目のボタン
			GameObject obj = NGUITools.AddChild(base.gameObject, buttonPrefab);
			obj.GetComponentInChildren<UILabel>().text = b4label;
			obj.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => func4()));
			obj.transform.localPosition = new Vector3(0.0f, -330f, 0f);
			
			transform.FindChild("Sprite").GetComponent<UISprite>().SetDimensions(600, 700);
		}
	}
}
