// UI library stand-in: scroll view and its drag, spring, centring and grid layout (also on Start), all moving local positions directly.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal = 0, Vertical = 1, Unrestricted = 2 }

	public Movement movement;

	public void MoveRelative(Vector3 relative) { transform.localPosition += relative; }
	public void MoveAbsolute(Vector3 absolute) { transform.localPosition = absolute; }
	// Refreshes the scroll bars, which this stand-in has none of.
	public void UpdatePosition() { }

	// A touch's drag: stops the spring, moves along the movement, and on release recentres on the child's UICenterOnChild.
	public void Drag(Vector2 delta)
	{
		var spring = GetComponent<SpringPanel>();
		if (spring != null) spring.enabled = false;
		MoveRelative(new Vector3(movement == Movement.Vertical ? 0f : delta.x, movement == Movement.Horizontal ? 0f : delta.y, 0f));
		var center = GetComponentInChildren<UICenterOnChild>();
		if (center != null) center.Recenter();
	}
}

// Pulls its object's local position toward target, then turns itself off.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Update()
	{
		var t = transform;
		t.localPosition = Vector3.Lerp(t.localPosition, target, Mathf.Clamp01(strength * Time.deltaTime));
		if ((t.localPosition - target).sqrMagnitude < 0.01f)
		{
			t.localPosition = target;
			enabled = false;
		}
	}
}

// Moves the scroll view above it so the active child nearest its centre sits at the centre.
public class UICenterOnChild : MonoBehaviour
{
	public void Recenter()
	{
		var view = transform.parent;
		if (view == null) return;
		Transform best = null;
		float dist = float.MaxValue;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.self) continue;
			float d = (view.localPosition + transform.localPosition + child.localPosition).sqrMagnitude;
			if (d < dist) { dist = d; best = child; }
		}
		if (best != null) view.localPosition = -(transform.localPosition + best.localPosition);
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void Start() { Reposition(); }

	// Lays the active children out on one line in their order: right (or down) from the grid origin.
	public void Reposition()
	{
		int x = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.self) continue;
			child.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, 0f, child.localPosition.z)
				: new Vector3(0f, -cellHeight * x, child.localPosition.z);
			x++;
		}
	}
}
