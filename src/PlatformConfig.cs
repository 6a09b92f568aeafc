using System;
using UnityEngine;

/// <summary>
/// Settings of one platform in GeneralConfig; Init picks the one of the running platform.
/// </summary>
[Serializable]
public class PlatformConfig
{
	public RuntimePlatform Platform;
}

/// <summary>
/// An offer wall entry of GeneralConfig.
/// </summary>
[Serializable]
public class PointGetWall
{
}
