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
    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { }
        public static RenderTexture active { get; set; }
        public bool Create() { throw new System.NotImplementedException(); }
        public void DiscardContents() { throw new System.NotImplementedException(); }
        public bool IsCreated() { throw new System.NotImplementedException(); }
        public void Release() { throw new System.NotImplementedException(); }
    }
}
