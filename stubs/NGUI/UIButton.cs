// UI library stand-in: buttons, slider/progress bar, input field, event trigger and the touch state that the host's clicks set.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	// The button being clicked while its onClick runs.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string normalSprite { get; set; }
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() { EventDelegate.Execute(onClick); }
}

public class UIProgressBar : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue;

	// Kept in 0..1; onChange runs when it changes.
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UISlider : UIProgressBar
{
}

// A text field: a touch selects it, and its value is the text of its label.
public class UIInput : MonoBehaviour
{
	// The field the keyboard types into.
	public static UIInput selection;

	public UILabel label;

	public string value { get { return label.text ?? ""; } set { label.text = value; } }

	void OnPress(bool pressed) { if (pressed) selection = this; }
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		// The object under the touch.
		public GameObject current;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
	// Receives the events of touches that hit no object.
	public static GameObject fallThrough;
}
