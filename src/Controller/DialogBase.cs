/*
 * Shows and hides a dialog through its TweenAlpha components, picking the first one in group 0 or
 * group 1. Hiding sets Vanish as the finish handler of the group-1 tween. Vanish runs the stored
 * callback and then destroys the object.
 */
using UnityEngine;

namespace Controller
{
	public class DialogBase : MonoBehaviour
	{
		protected System.Action vanishCallback;
		
		public void SetVanishCallback(System.Action callback)
		{
			vanishCallback = callback;
		}
		
		//TweenAlphaでふわっと現れて出すアニメーション
		public virtual void ShowDialogue()
		{
			TweenAlpha[] arrayOfTweenAlpha = gameObject.GetComponents<TweenAlpha>();
			foreach(var tween in arrayOfTweenAlpha)
			{
				if(tween.tweenGroup == 0)
				{
					//設定して再生ンゴ
					tween.ResetToBeginning();
					tween.PlayForward();
					break;
				}
			}
		}
		
		//モーダル本体を消去して、ウインドウのバックスプライトだけをふわっと消すアニメーション
		public virtual void HideDialogue()
		{
			TweenAlpha[] arrayOfTweenAlpha = gameObject.GetComponents<TweenAlpha>();
			foreach(var tween in arrayOfTweenAlpha)
			{
				if(tween.tweenGroup == 1)
				{
					// Set makes Vanish the tween's finish handler, so Vanish runs once the
					// fade-out is complete.
					EventDelegate.Set(tween.onFinished, new EventDelegate.Callback(Vanish));
					//設定して再生ンゴ
					tween.ResetToBeginning();
					tween.PlayForward();
					break;
				}
			}
		}
		
		//Vanishしたときはこのオブジェクトは消去されてしまうので、DialogControllerで使うコールバックはこの中で呼んだほう
		public virtual void Vanish()
		{
			if(vanishCallback!=null)
				vanishCallback();
			
			Destroy(gameObject);
		}
		
	}
}
