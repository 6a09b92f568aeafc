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
    public sealed class GameObject : Object
    {
        public GameObject(string name) { }
        public Camera camera { get; set; }
        public Collider collider { get; set; }
        public GameObject gameObject { get; set; }
        public Renderer renderer { get; set; }
        public Transform transform { get; set; }
        public T AddComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public static GameObject Find(string name) { throw new System.NotImplementedException(); }
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public Component GetComponent(Type type) { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
        public T[] GetComponents<T>() where T : Component { throw new System.NotImplementedException(); }
        public void SetActive(bool value) { throw new System.NotImplementedException(); }
    }
}
