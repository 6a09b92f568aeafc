// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class EventDelegate
{
    public EventDelegate(EventDelegate.Callback call) { }
    public static EventDelegate Set(List<EventDelegate> list, EventDelegate.Callback callback) { throw new System.NotImplementedException(); }
    public delegate void Callback();
}
