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
    public static class uLUUIExtensions
    {
        public static GameObject AddChild(this GameObject parent, GameObject prefab) { throw new System.NotImplementedException(); }
        public static void ChangePivot(this RectTransform rectTransform, Vector2 pivot) { throw new System.NotImplementedException(); }
    }
}
