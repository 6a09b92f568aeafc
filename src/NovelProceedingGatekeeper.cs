using System;
using UnityEngine;
using Controller;

/// <summary>
/// Sits in the Novel scene's input before the main thread: a tap runs the one-time override when
/// one is set instead of advancing the story. The menu buttons reach the main thread through it.
/// </summary>
public class NovelProceedingGatekeeper : MonoBehaviour
{
    public static NovelProceedingGatekeeper Instance { get; private set; }

    private Action onceOnPress;
    private bool swallowUp;
    private bool windowHidden;
    private bool skipping;

    public Action OnceOnPressOverride { set { onceOnPress = value; } }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        var handler = Singleton<GameInput>.Instance.GetHandler(GameInput.HandleOrder.controllPanel);
        handler.down = (point) => {
            // A tap ends the skip, and then does what it would have done.
            skipping = false;
            if (onceOnPress == null) return false;
            var action = onceOnPress;
            onceOnPress = null;
            swallowUp = true;
            action();
            return true;
        };
        // The release of a tap that ran the override does not advance either.
        handler.up = (point) => {
            var swallow = swallowUp;
            swallowUp = false;
            return swallow;
        };
    }

    private void Update()
    {
        // While skipping, the story is asked to move on every frame, as holding Skip does.
        if (skipping) Singleton<MainThreadController>.Instance.OnProceed(Vector2.zero);
    }

    public void RemoveOncePress()
    {
        onceOnPress = null;
    }

    public void OnAutoPlayButton()
    {
        Singleton<WordTimer>.Instance.AutoPlay = !Singleton<WordTimer>.Instance.AutoPlay;
    }

    /// <summary>
    /// Hides the message window, or shows it again when hidden.
    /// </summary>
    public void OnWindowHideButton()
    {
        windowHidden = !windowHidden;
        if (windowHidden) {
            Singleton<MessageWindowController>.Instance.HideWindow();
        } else {
            Singleton<MessageWindowController>.Instance.ShowWindow();
        }
    }

    /// <summary>
    /// Skips through the story until the next tap.
    /// </summary>
    public void OnSkipButton()
    {
        skipping = true;
    }
}
