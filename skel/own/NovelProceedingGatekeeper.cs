// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class NovelProceedingGatekeeper : MonoBehaviour
{
    public static NovelProceedingGatekeeper Instance { get; set; }
    public Action OnceOnPressOverride { get; set; }
    public void OnAutoPlayButton() { throw new System.NotImplementedException(); }
    public void OnSkipButton() { throw new System.NotImplementedException(); }
    public void OnWindowHideButton() { throw new System.NotImplementedException(); }
    public void RemoveOncePress() { throw new System.NotImplementedException(); }
}
