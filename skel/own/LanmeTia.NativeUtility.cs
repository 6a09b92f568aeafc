// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace LanmeTia
{
    public static class NativeUtility
    {
        public static void GetNotificationIDAsync(Action<string> onSuccess, Action<string> onError) { throw new System.NotImplementedException(); }
        public static void SendShare(string title, string subject, string message, NativeUtility.ShareType type) { throw new System.NotImplementedException(); }
        public enum ShareType
        {
            Facebook,
            Twitter,
        }
    }
}
