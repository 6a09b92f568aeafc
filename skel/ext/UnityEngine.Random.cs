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
    public static class Random
    {
        public static int Range(int min, int max) { throw new System.NotImplementedException(); }
        public static float Range(float min, float max) { throw new System.NotImplementedException(); }
    }
}
