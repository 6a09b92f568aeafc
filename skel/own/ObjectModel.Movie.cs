// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace ObjectModel
{
    public class Movie : Segment
    {
        public Movie(XmlNode node) { }
        public Vector2 Position { get; set; }
        public bool Repeat { get; set; }
        public Vector2 Size { get; set; }
        public string Src { get; set; }
        public Controller.ImageController CreateObject(BaseImage image, Controller.SingleImageController controller) { throw new System.NotImplementedException(); }
        public void Release() { throw new System.NotImplementedException(); }
        public void Reserve() { throw new System.NotImplementedException(); }
    }
}
