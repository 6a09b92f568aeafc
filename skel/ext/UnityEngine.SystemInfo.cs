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
    public static class SystemInfo
    {
        public static string deviceModel { get; set; }
        public static string deviceName { get; set; }
        public static DeviceType deviceType { get; set; }
        public static int graphicsDeviceID { get; set; }
        public static string graphicsDeviceName { get; set; }
        public static string graphicsDeviceVendor { get; set; }
        public static int graphicsDeviceVendorID { get; set; }
        public static string graphicsDeviceVersion { get; set; }
        public static int graphicsMemorySize { get; set; }
        public static int graphicsPixelFillrate { get; set; }
        public static int graphicsShaderLevel { get; set; }
        public static NPOTSupport npotSupport { get; set; }
        public static string operatingSystem { get; set; }
        public static int processorCount { get; set; }
        public static string processorType { get; set; }
        public static int supportedRenderTargetCount { get; set; }
        public static bool supports3DTextures { get; set; }
        public static bool supportsAccelerometer { get; set; }
        public static bool supportsComputeShaders { get; set; }
        public static bool supportsGyroscope { get; set; }
        public static bool supportsImageEffects { get; set; }
        public static bool supportsInstancing { get; set; }
        public static bool supportsLocationService { get; set; }
        public static bool supportsRenderTextures { get; set; }
        public static bool supportsRenderToCubemap { get; set; }
        public static bool supportsShadows { get; set; }
        public static int supportsStencil { get; set; }
        public static bool supportsVibration { get; set; }
        public static int systemMemorySize { get; set; }
    }
}
