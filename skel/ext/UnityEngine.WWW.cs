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
    public sealed class WWW
    {
        public WWW(string url) { }
        public byte[] bytes { get; set; }
        public int bytesDownloaded { get; set; }
        public string error { get; set; }
        public bool isDone { get; set; }
        public float progress { get; set; }
        public int size { get; set; }
        public Texture2D texture { get; set; }
        public AudioClip GetAudioClip(bool threeD, bool stream) { throw new System.NotImplementedException(); }
    }
}
