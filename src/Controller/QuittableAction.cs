/*
 * A time-based action. Each Update adds frame time to a counter, turns it into eased progress from
 * 0 to 1 and passes that to the update delegate, and a front delegate runs once at the first
 * positive progress. When the counter reaches the duration, or on Skip, it applies progress 1,
 * runs its callback unless the scene is quitting, and destroys itself.
 */
using UnityEngine;

namespace Controller
{
public class QuittableAction : SkippableAction
{
	float duration = 0.001f;
	ActionController actions;
	float counter;
	EasingFunction easing = (t) => { return t; };
	protected VariableFunction callFront;
	VariableFunction callUpdate;

	protected bool hasStart;
	
	public delegate void VariableFunction(float t, ObjectVariables vars);
	public delegate float EasingFunction(float t);

	public QuittableAction()
		: base()
	{
	}

	ObjectVariables Variables
	{
		get
		{
			if (actions != null)
			{
				return actions.variables;
			}
			else
			{
				return null;
			}
		}
	}

	public float Counter
	{
		set
		{
			counter = value;
		}
	}

	public float Duration
	{
		set { duration = value; }
	}

	public VariableFunction CallFront
	{
		set { callFront = value; }
	}

	public VariableFunction CallUpdate
	{
		set { callUpdate = value; }
	}

	public EasingFunction Easing
	{
		set { easing = value; }
	}

	/// <summary>
	/// Example with the default linear easing: duration 2 and counter 0.5 give 0.25, and counter 3
	/// is clamped to 1.
	/// </summary>
	public float Normalized { get { return easing(Mathf.Min(Mathf.Max(counter / duration, 0.0f), 1.0f)); } }
	public override bool HasEnd { get { return Normalized == 1.0f; } }

	void Call()
	{
		Call(Normalized);
	}
	public override void Call(float t)
	{
		if (t > 0.0f)
		{
			if (!hasStart)
			{
				if (callFront != null)
				{
					callFront(t, Variables);
					callFront = null;
				}
			}
			hasStart = true;

			if (callUpdate != null)
			{
				callUpdate(t, Variables);
			}
		}
	}

	public override void Skip()
	{
		// Passes 1 directly rather than through easing.
		Call(1.0f);
		counter = duration;
		if (callBack != null && !IsQuitting)
		{
			callBack();
			callBack = null;
		}
		GameObject.Destroy(this);
	}

	protected void Awake()
	{
		actions = GetComponent<ActionController>();
		hasStart = false;
	}
	
	void Start()
	{
		Call();
	}
	void Update()
	{
		// 微妙に差が出るのを補正
		if (counter >= duration)
		{
			Skip();
		}
		else
		{
			Call();
		}
		// The counter grows after the check, so the first Update uses the same value that Start
		// did.
		counter += Time.deltaTime;
	}
	protected override void OnDestroy()
	{
		counter = duration;
		base.OnDestroy();
	}
}

}
