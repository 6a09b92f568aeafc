// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class TapjoyPlugin
{
    public static Action<TapjoyViewType> viewClosed;
    public static Action<TapjoyViewType> viewOpened;
    public static void ShowOffers() { throw new System.NotImplementedException(); }
}
