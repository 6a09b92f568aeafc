using System;
using UnityEngine;

namespace Controller
{
	/// <summary>
	/// Sits on the backlog list under its scroll view; pulling the list past the newest entry by
	/// closeDistance closes the backlog.
	/// </summary>
	public class BacklogSnap : MonoBehaviour
	{
		[SerializeField]
		private float closeDistance = 120f;

		public Action onClose;

		public UIScrollView ScrollView
		{
			get { return transform.parent.GetComponent<UIScrollView>(); }
		}

		void Update()
		{
			if (onClose != null && transform.parent.localPosition.y > closeDistance) {
				// Runs once per opening; the backlog sets it again when it opens.
				Action close = onClose;
				onClose = null;
				close();
			}
		}
	}
}
