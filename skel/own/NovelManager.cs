// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class NovelManager
{
    public string Speaker { get; set; }
    public string Text { get; set; }
    public Action<string, string> OnScenarioStart;
    public static void DeleteCache() { throw new System.NotImplementedException(); }
    public string Save() { throw new System.NotImplementedException(); }
    public void SnapGame(Vector2 size, Action<Texture2D> onSnapped) { throw new System.NotImplementedException(); }
}
