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
    public static class Screen
    {
        public static Resolution currentResolution { get; set; }
        public static float dpi { get; set; }
        public static int height { get; set; }
        public static Resolution[] resolutions { get; set; }
        public static int width { get; set; }
    }
}
