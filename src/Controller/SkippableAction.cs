/*
 * Base for skippable actions. It holds one callback and, when destroyed, runs it once unless the
 * scene is being torn down.
 */
using UnityEngine;

namespace Controller
{
public abstract class SkippableAction : MonoBehaviour
{
	public abstract bool HasEnd { get; }
	public delegate void CallBackFunction();
	
	protected CallBackFunction callBack;

	protected static bool IsQuitting
	{
		get { return GameManager.IsSceneDestroyed; }
	}

	public CallBackFunction CallBack
	{
		set { callBack = value; }
	}

	public abstract void Call(float t);
	public abstract void Skip();

	protected virtual void OnDestroy()
	{
		if (callBack != null && !IsQuitting)
		{
			callBack();
			callBack = null;
		}
	}
}

}
