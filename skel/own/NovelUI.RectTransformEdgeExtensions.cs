// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace NovelUI
{
    public static class RectTransformEdgeExtensions
    {
        public static RectTransformEdgeExtensions.RectEdges Edges(this RectTransform rectTransform) { throw new System.NotImplementedException(); }
        public struct RectEdges
        {
            public float bottom;
            public float top;
        }
    }
}
