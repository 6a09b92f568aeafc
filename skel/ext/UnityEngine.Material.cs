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
    public class Material : Object
    {
        public Color color { get; set; }
        public Texture mainTexture { get; set; }
        public float GetFloat(string propertyName) { throw new System.NotImplementedException(); }
        public void SetColor(string propertyName, Color color) { throw new System.NotImplementedException(); }
        public void SetFloat(string propertyName, float value) { throw new System.NotImplementedException(); }
        public void SetTexture(string propertyName, Texture texture) { throw new System.NotImplementedException(); }
        public void SetVector(string propertyName, Vector4 vector) { throw new System.NotImplementedException(); }
    }
}
