/*
 * Skipping before the action starts drops the callback without running it. Skipping after the
 * start runs the callback once unless the scene is quitting. No end state is applied in either
 * case.
 */
using UnityEngine;

namespace Controller
{
// 立ち絵と吹き出しのような複数のVariableの変更を行う場合
public class CancelableAction : QuittableAction
{
	public CancelableAction()
		: base()
	{ 
	}

	public override void Skip()
	{
		if (!hasStart)
		{
			callBack = null;
		}
		else
		{
			if (callBack != null && !IsQuitting)
			{
				callBack();
				callBack = null;
			}
		}
		GameObject.Destroy(this);
	}
}
}
