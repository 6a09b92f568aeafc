// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class MultiSceneSound : MonoBehaviour
{
    public static MultiSceneSound Instance { get; set; }
    public void Play(AudioClip clip, float a, float b, bool loop) { throw new System.NotImplementedException(); }
}
