using UnityEngine;

/// <summary>
/// Enforce a minimum root size.
/// </summary>

[ExecuteInEditMode]
public class UIRootSize : MonoBehaviour
{
  UIRoot mRoot;

  /// <summary>
  /// Calculate the root ratio.
  /// </summary>

  public float ratio { get { return (mRoot != null) ? (float)Screen.height / mRoot.manualHeight : 1f; } }

  public int manualWidth = 1280;
  public int manualHeight = 720;

	/// <summary>
	/// Cache the root object.
	/// </summary>

  void Awake()
  {
    mRoot = GetComponent<UIRoot>();
  }

	/// <summary>
	/// Enforce the root's minimum, maximum, active height.
	/// </summary>

  void Start()
  {
    if (mRoot == null || manualWidth <= 0 || manualHeight <= 0)
    {
      return;
    }

    int height = manualHeight;
    // Above 1 when the screen is narrower than the reference. For 1280x720 on a 4:3 1024x768
    // screen: 768*1280/(1024*720) = 1.333, height 720 becomes 960.
    float targetRatio = (float)(Screen.height * manualWidth) / (Screen.width * manualHeight);

    if (targetRatio > 1)
    {
      height = (int)(height * targetRatio);
    }

    // FixedSize is needed so manualHeight alone sets the scale; the min and max limits are widened
    // so they don't override it.
    if (mRoot.scalingStyle != UIRoot.Scaling.FixedSize)
    {
      mRoot.scalingStyle = UIRoot.Scaling.FixedSize;
    }
    if (mRoot.manualHeight != height)
    {
      mRoot.manualHeight = height;
    }
    if (mRoot.minimumHeight > 1)
    {
      mRoot.minimumHeight = 1;
    }
    if (mRoot.maximumHeight < int.MaxValue)
    {
      mRoot.maximumHeight = int.MaxValue;
    }
  }
}
