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
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) { }
        public void Apply() { throw new System.NotImplementedException(); }
        public Color[] GetPixels() { throw new System.NotImplementedException(); }
        public bool LoadImage(byte[] data) { throw new System.NotImplementedException(); }
        public void ReadPixels(Rect source, int destX, int destY) { throw new System.NotImplementedException(); }
        public void SetPixel(int x, int y, Color color) { throw new System.NotImplementedException(); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) { throw new System.NotImplementedException(); }
    }
}
