// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public partial class ES2Reader : IDisposable
{
    public static ES2Reader Create(string identifier) { throw new System.NotImplementedException(); }
    public void Dispose() { throw new System.NotImplementedException(); }
    public T Read<T>(string tag) { throw new System.NotImplementedException(); }
    public List<T> ReadList<T>(string tag) { throw new System.NotImplementedException(); }
}
