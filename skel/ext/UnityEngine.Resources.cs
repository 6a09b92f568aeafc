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
    public static class Resources
    {
        public static Object Load(string path) { throw new System.NotImplementedException(); }
        public static T Load<T>(string path) where T : Object { throw new System.NotImplementedException(); }
        public static T[] LoadAll<T>(string path) where T : Object { throw new System.NotImplementedException(); }
        public static AsyncOperation UnloadUnusedAssets() { throw new System.NotImplementedException(); }
    }
}
