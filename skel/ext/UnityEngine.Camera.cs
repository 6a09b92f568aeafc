// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float depth { get; set; }
        public float orthographicSize { get; set; }
        public Rect rect { get; set; }
        public RenderTexture targetTexture { get; set; }
        public void Render() { throw new System.NotImplementedException(); }
    }
}
