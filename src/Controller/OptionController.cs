/*
 * One choice in a select list. Awake gives its text the current font set, and Create places it
 * from its style. SetCallback registers a select-priority input handler that hides the whole
 * select and runs the option's callback when a release lands inside the option's area.
 */
using System;
using UnityEngine;
using Style;

namespace Controller
{
	public class OptionController : MonoBehaviour
	{
		private OptionStyle style;

		private CharactersController characters;
		public string Text
		{
			get { return this.characters.Text; }
			set { this.characters.Text = value; }
		}

		public void Create(OptionStyle st)
		{
			this.style = st;
			this.transform.localPosition = Utility.NormalToWorldLocation(this.style.Position);
		}

		public GameInput.Event SetCallback(SelectController.SelectCallback callback, SelectController select)
		{
			var handle = Singleton<GameInput>.Instance.GetHandler(GameInput.HandleOrder.select);
			handle.defaultCallback = (x) => {
				return true;
			};
			handle.up = (point) => {
				// The point is made relative to the style position before it is tested against the
				// area.
				if (this.style.Area.Contains(point - this.style.Position)) {
					select.Hide();
					callback();
					return true;
				}
				return false;
			};
			return handle;
		}

		private void Awake()
		{
			this.characters = this.GetComponent<CharactersController>();
			this.characters.CharacterSet = Singleton<FontManager>.Instance.FindCharSet();
		}
	}
}
