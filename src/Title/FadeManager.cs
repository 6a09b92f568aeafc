using UnityEngine;
using UnityEngine.UI;
using Controller;

namespace Title
{
	public delegate void SkipCallback();

	/// <summary>
	/// Fades the screen cover of this object (an NGUI widget or a uGUI graphic) in or out. A tap
	/// ends the fade at once; either way skipCallback runs and the next scene, if set, is loaded.
	/// </summary>
	public class FadeManager : MonoBehaviour
	{
		public float duration = 1f;
		public SkipCallback skipCallback;

		private string nextScene;
		private UpdateCounter counter;

		public void StartFadeIn()
		{
			Begin(1f, 0f);
		}

		public void StartFadeOut()
		{
			Begin(0f, 1f);
		}

		public void SetNextSceneAndStartFadeOut(string sceneName)
		{
			nextScene = sceneName;
			StartFadeOut();
		}

		private void Begin(float from, float to)
		{
			SetAlpha(from);
			counter = new UpdateCounter {
				Duration = duration,
				CallUpdate = t => SetAlpha(from + (to - from) * t),
				CallBack = () => {
					if (skipCallback != null) skipCallback();
					if (nextScene != null) Application.LoadLevel(nextScene);
				}
			};
		}

		private void Update()
		{
			if (counter != null) counter.Update();
		}

		public void OnClick()
		{
			if (counter != null) counter.Skip();
		}

		private void SetAlpha(float alpha)
		{
			var widget = GetComponent<UIWidget>();
			if (widget != null) widget.alpha = alpha;
			var graphic = GetComponent<Graphic>();
			if (graphic != null) {
				var color = graphic.color;
				color.a = alpha;
				graphic.color = color;
			}
		}
	}
}
