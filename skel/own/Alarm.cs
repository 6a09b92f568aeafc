// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class Alarm
{
    public static Alarm Instance { get; set; }
    public void Register(DateTime time, string title, string message, string subMessage, string soundFile) { throw new System.NotImplementedException(); }
    public void UnRegister() { throw new System.NotImplementedException(); }
}
