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
    public class UpdateCounter
    {
        public UpdateCounter() { }
        public Action CallBack { get; set; }
        public Action CallFront { get; set; }
        public Action<float> CallUpdate { get; set; }
        public float Counter { get; set; }
        public float Duration { get; set; }
        public bool HasEnded { get; set; }
        public bool HasStarted { get; set; }
        public void Call(float t) { throw new System.NotImplementedException(); }
        public void Skip() { throw new System.NotImplementedException(); }
        public void Update() { throw new System.NotImplementedException(); }
    }
}
