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
    public class Graphic : Segment
    {
        public Graphic(XmlNode node) { }
        public string Atlas { get; set; }
        public Vector2 PixelPosition { get; set; }
        public Vector2 Position { get; set; }
        public RawSprite RawSprite { get; set; }
        public string Sprite { get; set; }
        public SpriteBody SpriteBody { get; set; }
        public Controller.ImageController CreateObject(BaseImage image, Controller.SingleImageController controller) { throw new System.NotImplementedException(); }
        public string KeyString() { throw new System.NotImplementedException(); }
        public void Release() { throw new System.NotImplementedException(); }
        public void Reserve() { throw new System.NotImplementedException(); }
    }
}
