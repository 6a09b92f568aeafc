// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Controller
{
    public class Sounds : MonoBehaviour
    {
        public void Play(string src, float volume, float fadeTime, int count, Sounds.Type type) { throw new System.NotImplementedException(); }
        public void Stop(string src, float fadeTime) { throw new System.NotImplementedException(); }
        public void StopAll(float fadeTime) { throw new System.NotImplementedException(); }
        public enum Type
        {
            bgm,
        }
    }
}
