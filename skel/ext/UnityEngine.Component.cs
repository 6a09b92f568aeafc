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
    public class Component : Object
    {
        public AudioSource audio { get; set; }
        public Camera camera { get; set; }
        public GameObject gameObject { get; set; }
        public Renderer renderer { get; set; }
        public Transform transform { get; set; }
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
        public T[] GetComponents<T>() where T : Component { throw new System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
    }
}
