using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Shared helpers. "Normal" coordinates are screen pixels from the top-left corner; world units are
/// PixelsToUnits pixels, centred on the screen, with y up.
/// </summary>
public static class Utility
{
	public const int PixelsToUnits = 100;

	public static string MainLayerSetName
	{
		get { return "MainLayerSet"; }
	}

	public static Vector2 Resolution
	{
		get { return Singleton<GameManager>.Instance.resolution; }
	}

	public static bool IsEnvironmentSamsungWithQualcomm
	{
		get { return SystemInfo.deviceModel.Contains("samsung") && SystemInfo.graphicsDeviceVendor.Contains("Qualcomm"); }
	}

	/// <summary>
	/// Children are detached at once, so the parent no longer finds or counts them this frame.
	/// </summary>
	public static void DestroyChildren(GameObject obj)
	{
		foreach (Transform child in obj.transform) {
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}

	public static void DestroyFamily(GameObject obj)
	{
		DestroyChildren(obj);
		Object.Destroy(obj);
	}

	public static Vector3 NormalToWorldLocation(Vector2 normal)
	{
		return new Vector3((normal.x - Resolution.x / 2) / PixelsToUnits, (Resolution.y / 2 - normal.y) / PixelsToUnits, 0);
	}

	public static Vector2 NormalToWorldScale(Vector2 normal)
	{
		return new Vector2(normal.x / PixelsToUnits, -normal.y / PixelsToUnits);
	}

	/// <summary>
	/// "normal", "bold", "italic" or "boldanditalic", in any case.
	/// </summary>
	public static FontStyle ParseStyle(string styleName)
	{
		return (FontStyle)Enum.Parse(typeof(FontStyle), styleName, true);
	}

	/// <summary>
	/// Restarts every tween of the object that belongs to the group.
	/// </summary>
	public static void ReplayTweenWithGroup(GameObject obj, int tweenGroup)
	{
		foreach (UITweener tween in obj.GetComponents<UITweener>()) {
			if (tween.tweenGroup == tweenGroup) {
				tween.ResetToBeginning();
				tween.PlayForward();
			}
		}
	}

	public static Vector2 RoundVector(Vector2 v)
	{
		return new Vector2(Mathf.Round(v.x), Mathf.Round(v.y));
	}

	/// <summary>
	/// The dim colour laid over the screen behind dialogs and menus.
	/// </summary>
	public static Color ScreenColor()
	{
		return new Color(0f, 0f, 0f, 0.5f);
	}

	/// <summary>
	/// The smallest rectangle holding every rectangle; null for an empty list.
	/// </summary>
	public static Rect? SetSum(this List<Rect> rects)
	{
		if (rects.Count == 0) {
			return null;
		}
		float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
		foreach (Rect r in rects) {
			xMin = Mathf.Min(xMin, r.xMin);
			yMin = Mathf.Min(yMin, r.yMin);
			xMax = Mathf.Max(xMax, r.xMax);
			yMax = Mathf.Max(yMax, r.yMax);
		}
		return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
	}

	/// <summary>
	/// A 1x1 texture of one colour, to be stretched over an area.
	/// </summary>
	public static Texture2D SmallestTexture(Color color)
	{
		Texture2D texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		texture.SetPixel(0, 0, color);
		texture.Apply();
		return texture;
	}
}
