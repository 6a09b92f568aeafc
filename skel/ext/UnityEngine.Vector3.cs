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
    public struct Vector3
    {
        public Vector3(float x, float y) { }
        public Vector3(float x, float y, float z) { }
        public float x;
        public float y;
        public float z;
        public static Vector3 one { get; set; }
        public static Vector3 zero { get; set; }
        public static Vector3 Scale(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator *(float d, Vector3 a) { throw new System.NotImplementedException(); }
        public static Vector3 operator *(Vector3 a, float d) { throw new System.NotImplementedException(); }
    }
}
