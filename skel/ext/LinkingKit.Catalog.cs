// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace LinkingKit
{
    public class Catalog
    {
        public Catalog() { }
        public List<Catalog.Item> Items { get; set; }
        public class Item
        {
            public Item(string productId, BillingType type) { }
        }
    }
}
