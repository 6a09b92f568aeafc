/*
 * Base for a scroll list whose rows are built once. Items queued with AddItem before Start each
 * get a copy of itemPrefab under contentRoot, in order, and the subclass's InitPrefab fills that
 * copy. Items added after Start stay in Items but get no row. SetString and SetTexture help
 * InitPrefab fill a row's named child.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace uLUUI
{
    /// <summary>
    /// Fills a scroll list with one row made from itemPrefab per added item; InitPrefab fills each row.
    /// </summary>
    public abstract class ScrollItemFeeder<T> : MonoBehaviour
    {
        public class FeederItem
        {
            public T content;
        }

        [SerializeField]
        private GameObject itemPrefab;
        [SerializeField]
        private GameObject contentRoot;

        private List<FeederItem> items = new List<FeederItem>();

        public List<FeederItem> Items { get { return items; } }

        public void AddItem(T content)
        {
            items.Add(new FeederItem { content = content });
        }

        private void Start()
        {
            foreach (var item in items) {
                InitPrefab(contentRoot.AddChild(itemPrefab), item.content);
            }
        }

        protected abstract void InitPrefab(GameObject target, T item);

        public void SetString(GameObject target, string childName, string text)
        {
            // If no child has this name, FindChild gives null and this line throws; the same
            // happens when the child has no Text.
            target.transform.FindChild(childName).GetComponent<Text>().text = text;
        }

        public void SetTexture(GameObject target, string childName, Texture2D texture)
        {
            target.transform.FindChild(childName).GetComponent<RawImage>().texture = texture;
        }
    }
}
