/*
 * Builds choice options from a named select style and keeps the input handler of each one. Start
 * loads the "default" style. AddOption puts an option in the style slot for its index and stores
 * its handler. Clear, which Hide also uses, removes every handler and destroys all option objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Style;

namespace Controller
{
	public class SelectController : MonoBehaviour
	{
		public delegate void SelectCallback();

		[SerializeField]
		private GameObject optionPrefab;

		private SelectStyle style;

		private List<GameInput.Event> events;

		public void SetStyle(string key)
		{
			this.style = Singleton<StyleTable>.Instance.FindSelect(key);
		}

		public void AddOption(int index, string text, SelectCallback callback)
		{
			// The index must be below the number of option slots the style defines.
			if (index >= this.style.Options.Count) {
				throw new UnityException("overflow select's option:" + text);
			}
			var obj = Instantiate(this.optionPrefab) as GameObject;
			obj.transform.parent = this.transform;

			var control = obj.GetComponent<OptionController>();
			control.Create(this.style.Options[index]);
			control.Text = text;

			this.events.Add(control.SetCallback(callback, this));
		}

		public void Hide()
		{
			this.Clear();
		}
		public void Clear()
		{
			foreach (GameInput.Event e in this.events) {
				e.Remove();
			}
			this.events.Clear();
			Utility.DestroyChildren(this.gameObject);
		}

		private void Awake()
		{
			this.events = new List<GameInput.Event>();
		}
		private void Start()
		{
			this.SetStyle("default");
		}
	}
}
