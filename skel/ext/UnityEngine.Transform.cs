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
    public class Transform : Component, IEnumerable
    {
        public int childCount { get; set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; }
        public Transform parent { get; set; }
        public Vector3 position { get; set; }
        public Transform FindChild(string name) { throw new System.NotImplementedException(); }
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
        public void Rotate(Vector3 eulerAngles) { throw new System.NotImplementedException(); }
    }
}
