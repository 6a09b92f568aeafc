// UI library stand-in: tweens that move a value from `from` to `to` over delay and duration, frame by frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	// The newer screens' finish callback; runs after onFinished.
	public Action OnFinish { get; set; }

	float factor, waited;
	bool reverse;

	public void PlayForward() { Play(false); }
	public void StartReverse() { Play(true); }

	void Play(bool back)
	{
		reverse = back;
		waited = 0f;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = reverse ? 1f : 0f;
		waited = 0f;
		Sample(factor);
	}

	// Gets (or adds) the tween on go and plays it forward from its start.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		var t = go.GetComponent<T>() ?? go.AddComponent<T>();
		t.duration = duration;
		t.factor = 0f;
		t.Play(false);
		return t;
	}

	// Runs while enabled; at the end it turns itself off and calls the finish callbacks.
	void Update()
	{
		if (waited < delay)
		{
			waited += Time.deltaTime;
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (reverse ? -step : step));
		Sample(factor);
		if (factor != (reverse ? 0f : 1f)) return;
		enabled = false;
		reverse = false;
		EventDelegate.Execute(onFinished);
		if (OnFinish != null) OnFinish();
	}

	protected abstract void Sample(float f);
}

// A tween of one value of type V, from `from` to `to`.
public abstract class UITweener<V> : UITweener
{
	public V from;
	public V to;

	public abstract V value { get; set; }

	// Gets (or adds) the tween on go and plays it from the current value to end.
	protected static T Begin<T>(GameObject go, float duration, V end) where T : UITweener<V>
	{
		var t = Begin<T>(go, duration);
		t.from = t.value;
		t.to = end;
		return t;
	}
}

public class TweenAlpha : UITweener<float>
{
	public TweenAlpha() { from = to = 1f; }

	// The alpha of the UI rect on this object, else of its graphic.
	public override float value
	{
		get
		{
			var r = GetComponent<UIRect>();
			if (r != null) return r.alpha;
			var g = GetComponent<UnityEngine.UI.Graphic>();
			return g != null ? g.color.a : 1f;
		}
		set
		{
			var r = GetComponent<UIRect>();
			if (r != null) { r.alpha = value; return; }
			var g = GetComponent<UnityEngine.UI.Graphic>();
			if (g != null) { var c = g.color; c.a = value; g.color = c; }
		}
	}

	protected override void Sample(float f) { value = Mathf.Lerp(from, to, f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) { return Begin<TweenAlpha>(go, duration, alpha); }
}

public class TweenPosition : UITweener<Vector3>
{
	// The anchored position of a rect transform, else the local position.
	public override Vector3 value
	{
		get
		{
			var rt = GetComponent<RectTransform>();
			return rt != null ? (Vector3)rt.anchoredPosition : transform.localPosition;
		}
		set
		{
			var rt = GetComponent<RectTransform>();
			if (rt != null) rt.anchoredPosition = value;
			else transform.localPosition = value;
		}
	}

	protected override void Sample(float f) { value = Vector3.Lerp(from, to, f); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }
}
