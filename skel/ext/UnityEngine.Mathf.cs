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
    public static class Mathf
    {
        public const float PI = 3.1415927f;
        public const float Rad2Deg = 57.29578f;
        public static float Abs(float f) { throw new System.NotImplementedException(); }
        public static int Abs(int value) { throw new System.NotImplementedException(); }
        public static float Atan2(float y, float x) { throw new System.NotImplementedException(); }
        public static float Ceil(float f) { throw new System.NotImplementedException(); }
        public static int CeilToInt(float f) { throw new System.NotImplementedException(); }
        public static float Cos(float f) { throw new System.NotImplementedException(); }
        public static float Floor(float f) { throw new System.NotImplementedException(); }
        public static int FloorToInt(float f) { throw new System.NotImplementedException(); }
        public static float Max(float a, float b) { throw new System.NotImplementedException(); }
        public static int Max(int a, int b) { throw new System.NotImplementedException(); }
        public static float Min(float a, float b) { throw new System.NotImplementedException(); }
        public static int Min(int a, int b) { throw new System.NotImplementedException(); }
        public static int RoundToInt(float f) { throw new System.NotImplementedException(); }
        public static float Sin(float f) { throw new System.NotImplementedException(); }
        public static float Sqrt(float f) { throw new System.NotImplementedException(); }
    }
}
