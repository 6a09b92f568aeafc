// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace LanmeTia.Billing
{
    public class LanmeTiaBilling : MonoBehaviour
    {
        public IEnumerable<Item> AvailableItems { get; set; }
        public static LanmeTiaBilling Instance { get; set; }
        public void Init(LinkingKit.Catalog catalog) { throw new System.NotImplementedException(); }
        public void RequestPurchase(Item item, Action<LinkingKit.Result> onResult) { throw new System.NotImplementedException(); }
        public void Restore(Action<LinkingKit.Result> onResult) { throw new System.NotImplementedException(); }
    }
}
