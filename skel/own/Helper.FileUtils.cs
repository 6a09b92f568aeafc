// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Helper
{
    public static class FileUtils
    {
        public static void Delete(string path) { throw new System.NotImplementedException(); }
        public static bool Exists(string path) { throw new System.NotImplementedException(); }
        public static IEnumerable<string> List(string dir) { throw new System.NotImplementedException(); }
        public static byte[] Load(string path) { throw new System.NotImplementedException(); }
        public static void MkPath(string dir) { throw new System.NotImplementedException(); }
        public static void Save(string path, byte[] bytes) { throw new System.NotImplementedException(); }
        public static long Size(string path) { throw new System.NotImplementedException(); }
    }
}
