// Host hooks of the UI stand-ins: clicks an object the way a touch on the screen would.
using System.Linq;
using UnityEngine;

public static class UIHost
{
	// Clicks go (or, if null, UICamera.fallThrough). A uGUI Button runs its onClick if interactable; otherwise the
	// object gets OnPress(true), its UIButton's onClick (with UIButton.current set), OnClick and OnPress(false),
	// with UICamera.currentTouch.current on it meanwhile. False if nothing could be clicked (none, or its collider is off).
	public static bool Click(GameObject go)
	{
		if (go == null) go = UICamera.fallThrough;
		if (go == null) return false;
		var col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return false;
		var b = go.GetComponent<UnityEngine.UI.Button>();
		if (b != null)
		{
			if (!b.interactable || !b.enabled) return false;
			b.onClick.Invoke();
			return true;
		}
		UICamera.currentTouch.current = go;
		try
		{
			go.SendMessage("OnPress", true);
			var button = go.GetComponent<UIButton>();
			if (button != null && button.enabled)
			{
				UIButton.current = button;
				EventDelegate.Execute(button.onClick);
			}
			go.SendMessage("OnClick");
			go.SendMessage("OnPress", false);
		}
		finally
		{
			UIButton.current = null;
			UICamera.currentTouch.current = null;
		}
		return true;
	}

	// Drags a touch from the middle of go by delta (screen pixels, which are UI units here) and lifts it. In a uGUI ScrollRect,
	// the content moves unless the ScrollRect is disabled, and the ScrollRect's object gets the end of the drag. Otherwise go
	// gets OnDrag(delta); the scroll view it is in moves along its movement, then recentres on its UICenterOnChild; a slider
	// takes the value under the touch's end across the width of its widget.
	public static void Drag(GameObject go, Vector2 delta)
	{
		var rect = NGUITools.FindInParents<UnityEngine.UI.ScrollRect>(go);
		if (rect != null)
		{
			if (rect.enabled) rect.content.anchoredPosition += delta;
			foreach (var h in rect.GetComponents<MonoBehaviour>().OfType<UnityEngine.EventSystems.IEndDragHandler>())
				h.OnEndDrag(new UnityEngine.EventSystems.PointerEventData());
			return;
		}
		UICamera.currentTouch.current = go;
		try { go.SendMessage("OnDrag", delta); }
		finally { UICamera.currentTouch.current = null; }
		var slider = go.GetComponent<UISlider>();
		if (slider != null) slider.value = 0.5f + delta.x / go.GetComponent<UIWidget>().width;
		var view = NGUITools.FindInParents<UIScrollView>(go);
		if (view != null) view.Drag(delta);
	}
}
