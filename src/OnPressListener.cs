using System;
using UnityEngine;

/// <summary>
/// Full-screen catcher of taps on the title; onPress runs on each press until it is destroyed.
/// </summary>
public class OnPressListener : MonoBehaviour
{
    public static OnPressListener Instance { get; private set; }

    public Action onPress;

    private void Awake()
    {
        Instance = this;
    }

    private void OnPress(bool pressed)
    {
        if (pressed && onPress != null) onPress();
    }
}
