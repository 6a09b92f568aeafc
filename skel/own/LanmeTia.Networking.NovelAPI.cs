// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace LanmeTia.Networking
{
    public static class NovelAPI
    {
        public static LanmeTia.Json.DataPurchase CachedDataPurchase { get; set; }
        public static LanmeTia.Json.DataStart CachedDataStart { get; set; }
        public static void Init(string apiBaseUrl, string userId, string novelId, int version) { throw new System.NotImplementedException(); }
        public static void SendPurchase(string itemId, int restore, string token, string signature, Action<LanmeTia.Json.DataDefault> onSuccess, Action<string> onError) { throw new System.NotImplementedException(); }
        public static void SendPurchaseList(Action<LanmeTia.Json.DataPurchase> onSuccess, Action<string> onError) { throw new System.NotImplementedException(); }
        public static void SendStart(string language, Action<LanmeTia.Json.DataStart> onSuccess, Action<string> onError) { throw new System.NotImplementedException(); }
    }
}
