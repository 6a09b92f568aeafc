// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Scenario
{
    public class Thread : ScenarioComponent
    {
        public Thread(XmlNode node) { }
        public int ContentId { get; set; }
        public bool Next { get; set; }
        public void OnAwake() { throw new System.NotImplementedException(); }
        public void OnEnd() { throw new System.NotImplementedException(); }
        public void OnQuit() { throw new System.NotImplementedException(); }
        public void OnSkip() { throw new System.NotImplementedException(); }
        public void OnStart() { throw new System.NotImplementedException(); }
        public void OnUpdate() { throw new System.NotImplementedException(); }
        public int SetContentId(int sid, int id) { throw new System.NotImplementedException(); }
    }
}
