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
    public abstract class BaseImage
    {
        public BaseImage(XmlNode node) { }
        public virtual bool IsPicture { get; set; }
        public virtual bool IsSingleSprite { get; set; }
        public string Key { get; set; }
        public Vector2 Offset { get; set; }
        public Vector3 Scale { get; set; }
        public virtual SpriteInterface SpriteInterface { get; set; }
        public abstract List<Controller.ImageController> Create(Controller.SingleImageController controller);
        public abstract void Release();
        public abstract void Reserve();
    }
}
