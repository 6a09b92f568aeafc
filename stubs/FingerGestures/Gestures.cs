// Gesture library stand-in: the gesture and finger events the host sends to GameInput (OnTap, OnSwipe, OnPinch,
// OnFingerDown, OnFingerUp, OnFingerStationary), with the fields it reads settable.
using UnityEngine;

public abstract class Gesture
{
	public Vector2 StartPosition { get; set; }
}

public class TapGesture : Gesture
{
}

public class SwipeGesture : Gesture
{
	public Vector2 Move { get; set; }
}

public class PinchGesture : Gesture
{
	public float Delta { get; set; }
}

public abstract class FingerEvent
{
	public Vector2 Position { get; set; }
}

public class FingerDownEvent : FingerEvent
{
}

public class FingerUpEvent : FingerEvent
{
}

public class FingerMotionEvent : FingerEvent
{
	public float ElapsedTime { get; set; }
}
