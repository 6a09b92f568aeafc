// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
        public Rect(Rect source) { }
        public Vector2 center { get; set; }
        public float height { get; set; }
        public Vector2 size { get; set; }
        public float width { get; set; }
        public float x { get; set; }
        public float y { get; set; }
        public bool Contains(Vector2 point) { throw new System.NotImplementedException(); }
    }
}
