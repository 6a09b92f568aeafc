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
    public struct Color
    {
        public Color(float r, float g, float b, float a) { }
        public float a;
        public float b;
        public float g;
        public float r;
        public static Color black { get; set; }
        public static Color white { get; set; }
        public static Color operator +(Color a, Color b) { throw new System.NotImplementedException(); }
        public static Color operator *(Color a, Color b) { throw new System.NotImplementedException(); }
        public static Color operator *(Color a, float b) { throw new System.NotImplementedException(); }
    }
}
