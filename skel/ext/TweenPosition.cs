// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public Action OnFinish { get; set; }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { throw new System.NotImplementedException(); }
    public void StartReverse() { throw new System.NotImplementedException(); }
}
