// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class UIScrollView : MonoBehaviour
{
    public UIScrollView.Movement movement;
    public void MoveAbsolute(Vector3 absolute) { throw new System.NotImplementedException(); }
    public void MoveRelative(Vector3 relative) { throw new System.NotImplementedException(); }
    public void UpdatePosition() { throw new System.NotImplementedException(); }
    public enum Movement
    {
        Horizontal = 0,
        Unrestricted = 2,
        Vertical = 1,
    }
}
