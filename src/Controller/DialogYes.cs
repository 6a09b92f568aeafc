/*
 * Builds the one-button dialog. Set writes the message to the first child UILabel and adds one
 * button from buttonPrefab at y -120, before DialogController calls ShowDialogue.
 */
namespace Controller
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	
	/// <summary>「はい」ボタン付きダイアログ</summary>
	public class DialogYes : DialogBase
	{
		public GameObject buttonPrefab;

		public void Set(string text, string bLabel, List<EventDelegate> ev)
		{
			gameObject.GetComponentInChildren<UILabel>().text = text;
			
			GameObject button = NGUITools.AddChild(gameObject, buttonPrefab);
			button.GetComponentInChildren<UILabel>().text = bLabel;
			foreach(EventDelegate e in ev) button.GetComponent<UIButton>().onClick.Add(e);
			button.transform.localPosition = new Vector3(0.0f, -120f, 0f);
		}

		public void Set(string text, string bLabel, Action func)
		{
			GetComponentInChildren<UILabel>().text = text;
			
			GameObject button = NGUITools.AddChild(gameObject, buttonPrefab);
			button.GetComponentInChildren<UILabel>().text = bLabel;
			// func runs only when the button is clicked, wrapped so NGUI's EventDelegate can hold
			// a plain Action.
			button.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => {func();}));
			button.transform.localPosition = new Vector3(0.0f, -120f, 0f);
		}
	}
}
