// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace uLUUI
{
    public abstract class ScrollItemFeeder<T> : MonoBehaviour
    {
        public List<ScrollItemFeeder<T>.FeederItem> Items { get; set; }
        public void AddItem(T content) { throw new System.NotImplementedException(); }
        protected abstract void InitPrefab(GameObject target, T item);
        public void SetString(GameObject target, string childName, string text) { throw new System.NotImplementedException(); }
        public void SetTexture(GameObject target, string childName, Texture2D texture) { throw new System.NotImplementedException(); }
        public class FeederItem
        {
            public T content;
        }
    }
}
