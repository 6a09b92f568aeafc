// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class UISprite : UIWidget
{
    public float fillAmount { get; set; }
    public UISprite.FillDirection fillDirection { get; set; }
    public string spriteName { get; set; }
    public UISprite.Type type { get; set; }
    public enum FillDirection
    {
        Horizontal = 0,
    }
    public enum Type
    {
        Filled = 3,
    }
}
