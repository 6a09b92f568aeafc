// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Title
{
    public class FadeManager : MonoBehaviour
    {
        public SkipCallback skipCallback;
        public void SetNextSceneAndStartFadeOut(string sceneName) { throw new System.NotImplementedException(); }
        public void StartFadeIn() { throw new System.NotImplementedException(); }
        public void StartFadeOut() { throw new System.NotImplementedException(); }
    }
}
