// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration;
    public List<EventDelegate> onFinished;
    public int tweenGroup;
    public void PlayForward() { throw new System.NotImplementedException(); }
    public void ResetToBeginning() { throw new System.NotImplementedException(); }
}
