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
    public static class Application
    {
        public static string dataPath { get; set; }
        public static bool genuine { get; set; }
        public static bool genuineCheckAvailable { get; set; }
        public static string loadedLevelName { get; set; }
        public static string persistentDataPath { get; set; }
        public static RuntimePlatform platform { get; set; }
        public static void LoadLevel(string name) { throw new System.NotImplementedException(); }
        public static void OpenURL(string url) { throw new System.NotImplementedException(); }
    }
}
