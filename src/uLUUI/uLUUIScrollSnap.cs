using System;
using UnityEngine;

namespace uLUUI
{
    /// <summary>
    /// A paged scroll list that reports the page it snaps to.
    /// </summary>
    public class uLUUIScrollSnap : MonoBehaviour
    {
        public Action<int> onPageChange;

        public void MoveToPageIndex(int index)
        {
            if (onPageChange != null) onPageChange(index);
        }
    }
}
