// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class ES2
{
    public static void Delete(string identifier) { throw new System.NotImplementedException(); }
    public static bool Exists(string identifier) { throw new System.NotImplementedException(); }
    public static T Load<T>(string identifier) { throw new System.NotImplementedException(); }
    public static Texture2D LoadImage(string identifier) { throw new System.NotImplementedException(); }
    public static void Save<T>(T param, string identifier) { throw new System.NotImplementedException(); }
    public static void SaveImage(Texture2D param, string identifier) { throw new System.NotImplementedException(); }
    public static void SaveRaw(byte[] bytes, string identifier) { throw new System.NotImplementedException(); }
}
