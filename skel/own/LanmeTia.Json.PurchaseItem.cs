// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace LanmeTia.Json
{
    public class PurchaseItem
    {
        public string body;
        public int discount;
        public string item_type;
        public string product_id;
    }
}
