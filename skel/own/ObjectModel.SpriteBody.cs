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
    public interface SpriteBody
    {
        Vector2 Pivot { get; }
        Vector2 Size { get; }
        Texture2D Texture { get; }
        void Create();
        void Release();
    }
}
