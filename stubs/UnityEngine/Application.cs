// Engine stand-in: the application, clock, screen, device and input as this desktop host sees them.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class Application
	{
		public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
		/// <summary>
		/// Unity returns the game's data folder; this stub returns a directory beside the
		/// persistent path with "-data" appended, and creates it on every read.
		/// </summary>
		public static string dataPath { get { return Directory.CreateDirectory(EngineHost.PersistentDataPath.TrimEnd('/') + "-data").FullName; } }
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		/// <summary>
		/// This stub always gives false, while Unity gives true unless the built application was
		/// altered.
		/// </summary>
		public static bool genuine { get { return false; } }
		public static bool genuineCheckAvailable { get { return false; } }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { EngineHost.LoadLevel(name); }
		public static void OpenURL(string url) { EngineHost.Log.Add("OpenURL " + url); }
	}

	public static class Time
	{
		public static float time { get { return (float)EngineHost.now; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 at 96 dpi here, while Unity reports the real display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 96; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
	}

	public static class Input
	{
		public static bool GetButton(string buttonName) { return EngineHost.buttons.Contains(buttonName); }
	}

	// This host has no graphics device.
	public static class SystemInfo
	{
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " desktop"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static int graphicsDeviceID { get { return 0; } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static string graphicsDeviceVendor { get { return "None"; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "None"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static NPOTSupport npotSupport { get { return NPOTSupport.None; } }
		public static int supportedRenderTargetCount { get { return 0; } }
		public static bool supports3DTextures { get { return false; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsInstancing { get { return false; } }
		public static bool supportsLocationService { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static bool supportsRenderToCubemap { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static int supportsStencil { get { return 0; } }
		public static bool supportsVibration { get { return false; } }
	}
}
