// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace uLUUI
{
    public class uLUUIDialogBuilder
    {
        public uLUUIDialogBuilder() { }
        public uLUUIDialogBuilder AddButton(string label, Func<bool> onClick) { throw new System.NotImplementedException(); }
        public uLUUIDialogBuilder AddButton(string label, Func<bool> onClick, bool flag, Action after) { throw new System.NotImplementedException(); }
        public uLUUIDialogBuilder AddCancelButton(string label) { throw new System.NotImplementedException(); }
        public void Build() { throw new System.NotImplementedException(); }
        public uLUUIDialogBuilder SetBody(string body) { throw new System.NotImplementedException(); }
        public uLUUIDialogBuilder SetHorizontalButtonStyle() { throw new System.NotImplementedException(); }
        public uLUUIDialogBuilder SetTitle(string title) { throw new System.NotImplementedException(); }
    }
}
