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
    public class uLUUIScreenFading : MonoBehaviour
    {
        public static uLUUIScreenFading Create(GameObject root) { throw new System.NotImplementedException(); }
        public void FadeIn(float duration) { throw new System.NotImplementedException(); }
        public void FadeOut(float duration) { throw new System.NotImplementedException(); }
        public uLUUIScreenFading OnFadingFinish(Action onFinish) { throw new System.NotImplementedException(); }
        public uLUUIScreenFading ScreenColor(Color color) { throw new System.NotImplementedException(); }
        public uLUUIScreenFading SkipOnClick() { throw new System.NotImplementedException(); }
        public uLUUIScreenFading ThroughRaycast() { throw new System.NotImplementedException(); }
    }
}
