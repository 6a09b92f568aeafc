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
    public struct Vector4
    {
        public Vector4(float x, float y) { }
        public Vector4(float x, float y, float z, float w) { }
        public float w;
        public float x;
        public float y;
        public float z;
        public static implicit operator Vector4(Vector2 v) { throw new System.NotImplementedException(); }
    }
}
