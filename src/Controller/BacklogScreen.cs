/*
 * Shows a scrolling backlog of past text that only builds item objects near the current scroll
 * position. OnEnable hides the message window, takes the backlog input handler, builds the first
 * items and starts the show fade. Update turns the scroll view's y offset into a row index. When
 * that index changes, it compares the visible range with the items already built, destroying or
 * adding children named by their index. While a fade runs, the screen widget's alpha is copied
 * onto every child text each frame. OnMyClear stops that, destroys the items and gives back the
 * message window and input.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller
{
	public class BacklogScreen : MonoBehaviour
	{
		[SerializeField]
		private float count = 4f;
		[SerializeField]
		private int marginItems = 2;

		[SerializeField]
		private GameObject listObject;
		[SerializeField]
		private GameObject itemPrefab;
		[SerializeField]
		private UIWidget screen;
		[SerializeField]
		private UIScrollView scrollView;
		[SerializeField]
		private TweenAlpha showTween;
		[SerializeField]
		private TweenAlpha hideTween;

		private BacklogTexts texts;
		private BacklogSnap snapController;

		private int currentPositon;
		private List<int> currentItems;

		private bool fading;

		private GameInput.Event inputEvent;

		/// <summary>
		/// Row height on a 720-high screen; with count 4 each row is 180, so count sets how many
		/// rows fill the view.
		/// </summary>
		private float ItemHeight
		{
			get
			{
				return 720f / this.count;
			}
		}
		/// <summary>
		/// Runs from marginItems rows before the current row to ceil(count)+marginItems rows after
		/// it, clamped to the text list: position 10, count 4, margin 2 gives 8..16. It is empty
		/// when there are no texts, since last becomes -1.
		/// </summary>
		private List<int> ItemRange
		{
			get
			{
				var indices = new List<int>();

				int first = Mathf.Max(currentPositon - this.marginItems, 0);
				int last = Mathf.Min(currentPositon + (int)Mathf.Ceil(count) + this.marginItems, this.texts.Size - 1);
				for (int i = first; i <= last; i++) {
					indices.Add(i);
				}

				return indices;
			}
		}

		/// <summary>
		/// Switches this component and every direct child object together.
		/// </summary>
		public bool Enable
		{
			set
			{
				enabled = value;

				foreach (Transform t in this.gameObject.transform) {
					t.gameObject.SetActive(value);
				}
			}
		}


		public void OnCloseButton()
		{
			this.scrollView.GetComponent<SpringPanel>().enabled = false;
			this.hideTween.ResetToBeginning();
			this.hideTween.PlayForward();
			this.StartOpcity();
		}
		public GameObject AddItem(int index)
		{
			GameObject item = Instantiate(itemPrefab) as GameObject;
			// The decimal index is the name UpdateItems later passes to FindChild to find the item
			// it destroys.
			item.name = string.Format("{0}", index);

			item.transform.parent = this.listObject.transform;
			Vector3 pos = Vector3.zero;
			// Items are spaced by index at ItemHeight, the same spacing Update uses to turn the
			// scroll offset into a position.
			pos.y = this.ItemHeight * index;
			item.transform.localPosition = pos;
			item.transform.localScale = Vector3.one;

			var word = this.texts.Get(index);
			var ctrl = item.GetComponent<BacklogItemController>();
			ctrl.CharacterSet = Singleton<FontManager>.Instance.FindCharSet();
			ctrl.Speaker = word.speaker;
			ctrl.Text = word.texts;
			ctrl.Color = word.color;
			return item;
		}

		private bool isFirst;
		/// <summary>
		/// Each needed index is removed from a copy of the current list. Whatever is left in the
		/// copy is out of range and destroyed, and indices that were not found are built.
		/// </summary>
		private void UpdateItems()
		{
			var newValue = this.ItemRange;
			var addList = new List<int>();
			var oldSet = new List<int>(this.currentItems);

			// currentItems-newValue
			foreach (int value in newValue) {
				if (!oldSet.Remove(value)) {
					addList.Add(value);
				}
			}

			// Delete item
			foreach (int index in oldSet) {
				var item = this.listObject.transform.FindChild(string.Format("{0}", index));
				Destroy(item.gameObject);
			}

			// Add item
			foreach (int index in addList) {
				this.AddItem(index);
			}

			this.currentItems = newValue;
		}

		private void UpdateOpacity()
		{
			var texts = this.GetComponentsInChildren<CharactersController>();
			foreach (var text in texts) {
				text.Opacity = this.screen.alpha;
			}
		}

		private void OnEnable()
		{		
			this.isFirst = true;

			this.texts = Singleton<BacklogTexts>.Instance;
			this.currentItems = new List<int>();

			this.inputEvent = Singleton<GameInput>.Instance.GetHandler(GameInput.HandleOrder.backlog);

			// Answers true for any input this handler has no specific callback for.
			this.inputEvent.defaultCallback = (x) =>
			{
				return true;
			};

			Singleton<MessageWindowController>.Instance.HideWindow();
			this.UpdateItems();
			this.Enable = true;

			this.showTween.ResetToBeginning();
			this.showTween.PlayForward();
			this.StartOpcity();

			this.snapController = this.GetComponentInChildren<BacklogSnap>();
			// Closing from the snap controller runs the same steps as OnCloseButton.
			this.snapController.onClose = () =>
			{
				this.scrollView.GetComponent<SpringPanel>().enabled = false;
				this.hideTween.ResetToBeginning();
				this.hideTween.PlayForward();
				this.StartOpcity();
			};
		}

		private void StartOpcity()
		{
			this.fading = true;
			this.UpdateOpacity();
		}
		public void StopOpcity()
		{
			this.fading = false;
			this.UpdateOpacity();
		}
		/// <summary>
		/// Undoes what OnEnable set up and stops the per-frame opacity copy first.
		/// </summary>
		public void OnMyClear()
		{
			this.StopOpcity();
			// The scroll view is moved back before the items are destroyed.
			this.snapController.ScrollView.MoveAbsolute(Vector3.zero);
			this.snapController.ScrollView.UpdatePosition();

			this.listObject.GetComponent<BacklogSnap>().enabled = false;
			this.Enable = false;
			Utility.DestroyChildren(this.listObject);
			Singleton<MessageWindowController>.Instance.ShowWindow();
			this.inputEvent.Remove();
		}

		private void Update()
		{
			// BacklogSnap is switched on in the first Update after OnEnable, not inside OnEnable
			// itself.
			if (this.isFirst) {
				this.listObject.GetComponent<BacklogSnap>().enabled = true;
				isFirst = false;
			}

			float y = scrollView.transform.localPosition.y;
			int previousPosition = this.currentPositon;
			// With ItemHeight 180, a y of -360 gives position 2.
			this.currentPositon = -Mathf.RoundToInt(y / this.ItemHeight);

			if (previousPosition != this.currentPositon) {
				this.UpdateItems();
			}

			// Only while fading is set is screen.alpha copied to the child texts each frame.
			if (this.fading) {
				this.UpdateOpacity();
			}
		}
	}
}
