// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class UIButton : UIButtonColor
{
    public static UIButton current;
    public List<EventDelegate> onClick;
    public string normalSprite { get; set; }
}
