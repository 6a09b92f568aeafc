using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace uLUUI
{
    /// <summary>
    /// A paged scroll list: its pages are the children of its ScrollRect's content. It moves to a page, snaps to the
    /// page nearest the middle when a drag ends, and reports the page it is on.
    /// </summary>
    public class uLUUIScrollSnap : MonoBehaviour, IEndDragHandler
    {
        public Action<int> onPageChange;

        public int CurrentPage { get; private set; }

        public void MoveToPageIndex(int index)
        {
            var content = GetComponent<ScrollRect>().content;
            var i = 0;
            foreach (Transform page in content) {
                if (i++ == index) content.anchoredPosition = -page.localPosition;
            }
            CurrentPage = index;
            if (onPageChange != null) onPageChange(index);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            var content = GetComponent<ScrollRect>().content;
            int i = 0, nearest = 0;
            var distance = float.MaxValue;
            foreach (Transform page in content) {
                var d = (content.localPosition + page.localPosition).sqrMagnitude;
                if (d < distance) {
                    distance = d;
                    nearest = i;
                }
                i++;
            }
            MoveToPageIndex(nearest);
        }
    }
}
