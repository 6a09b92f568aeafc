// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class UIWidget : UIRect
{
    public float alpha { get; set; }
    public int depth { get; set; }
    public virtual Vector4 drawingDimensions { get; set; }
    public int height { get; set; }
    public UIWidget.AspectRatioSource keepAspectRatio { get; set; }
    public int width { get; set; }
    public virtual void MakePixelPerfect() { throw new System.NotImplementedException(); }
    public void SetDimensions(int w, int h) { throw new System.NotImplementedException(); }
    public enum AspectRatioSource
    {
        BasedOnHeight = 2,
        BasedOnWidth = 1,
        Free = 0,
    }
}
