// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Helper
{
    public class TextLinesController : MonoBehaviour
    {
        public Vector2 charPosition;
        public CharacterSet characterSet;
        public float lineHeight;
        public float lineWidth;
        public CharacterSet CharacterSet { get; set; }
        public Color Color { get; set; }
        public void Add(char c) { throw new System.NotImplementedException(); }
        protected virtual void AddLine() { throw new System.NotImplementedException(); }
        public void BreakLine() { throw new System.NotImplementedException(); }
        public void Clear() { throw new System.NotImplementedException(); }
        public Controller.CharactersController CreateLine() { throw new System.NotImplementedException(); }
    }
}
