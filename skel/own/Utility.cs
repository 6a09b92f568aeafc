// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public static class Utility
{
    public const int PixelsToUnits = 100;
    public static bool IsEnvironmentSamsungWithQualcomm { get; set; }
    public static string MainLayerSetName { get; set; }
    public static Vector2 Resolution { get; set; }
    public static void DestroyChildren(GameObject obj) { throw new System.NotImplementedException(); }
    public static void DestroyFamily(GameObject obj) { throw new System.NotImplementedException(); }
    public static Vector3 NormalToWorldLocation(Vector2 normal) { throw new System.NotImplementedException(); }
    public static Vector2 NormalToWorldScale(Vector2 normal) { throw new System.NotImplementedException(); }
    public static FontStyle ParseStyle(string styleName) { throw new System.NotImplementedException(); }
    public static void ReplayTweenWithGroup(GameObject obj, int tweenGroup) { throw new System.NotImplementedException(); }
    public static Vector2 RoundVector(Vector2 v) { throw new System.NotImplementedException(); }
    public static Color ScreenColor() { throw new System.NotImplementedException(); }
    public static Rect? SetSum(this List<Rect> rects) { throw new System.NotImplementedException(); }
    public static Texture2D SmallestTexture(Color color) { throw new System.NotImplementedException(); }
}
