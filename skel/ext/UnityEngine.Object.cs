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
    public class Object
    {
        public string name { get; set; }
        public static void Destroy(Object obj) { throw new System.NotImplementedException(); }
        public static void DontDestroyOnLoad(Object target) { throw new System.NotImplementedException(); }
        public int GetInstanceID() { throw new System.NotImplementedException(); }
        public static Object Instantiate(Object original) { throw new System.NotImplementedException(); }
        public static bool operator ==(Object x, Object y) { throw new System.NotImplementedException(); }
        public static bool operator !=(Object x, Object y) { throw new System.NotImplementedException(); }
        public static implicit operator bool(Object exists) { throw new System.NotImplementedException(); }
    }
}
