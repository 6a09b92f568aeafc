using UnityEngine;

namespace uLUUI
{
    public static class uLUUIExtensions
    {
        /// <summary>
        /// A copy of the prefab under parent.
        /// </summary>
        public static GameObject AddChild(this GameObject parent, GameObject prefab)
        {
            var go = (GameObject)Object.Instantiate(prefab);
            go.transform.parent = parent.transform;
            return go;
        }

        /// <summary>
        /// Moves the pivot without moving the rect on screen.
        /// </summary>
        public static void ChangePivot(this RectTransform rectTransform, Vector2 pivot)
        {
            var size = rectTransform.rect.size;
            var shift = pivot - rectTransform.pivot;
            rectTransform.pivot = pivot;
            rectTransform.anchoredPosition += new Vector2(shift.x * size.x, shift.y * size.y);
        }
    }
}
