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
    public sealed class AssetBundle : Object
    {
        public static AssetBundle CreateFromFile(string path) { throw new System.NotImplementedException(); }
        public Object Load(string name, Type type) { throw new System.NotImplementedException(); }
        public void Unload(bool unloadAllLoadedObjects) { throw new System.NotImplementedException(); }
    }
}
