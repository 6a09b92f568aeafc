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
    public struct Vector2
    {
        public Vector2(float x, float y) { }
        public float x;
        public float y;
        public float magnitude { get; set; }
        public static Vector2 zero { get; set; }
        public static Vector2 operator +(Vector2 a, Vector2 b) { throw new System.NotImplementedException(); }
        public static Vector2 operator /(Vector2 a, float d) { throw new System.NotImplementedException(); }
        public static Vector2 operator *(Vector2 a, float d) { throw new System.NotImplementedException(); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { throw new System.NotImplementedException(); }
        public static Vector2 operator -(Vector2 a) { throw new System.NotImplementedException(); }
        public static implicit operator Vector3(Vector2 v) { throw new System.NotImplementedException(); }
        public static implicit operator Vector2(Vector3 v) { throw new System.NotImplementedException(); }
    }
}
