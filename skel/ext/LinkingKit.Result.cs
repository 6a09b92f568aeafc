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
    public class Result
    {
        public LanmeTia.Billing.Item Item { get; set; }
        public string Reason { get; set; }
        public string Signature { get; set; }
        public ResultState State { get; set; }
        public string Token { get; set; }
    }
}
