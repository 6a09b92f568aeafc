using UnityEngine;
using UnityEngine.UI;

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
		private float from, to;
		private float time = -1f;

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
			this.from = from;
			this.to = to;
			time = 0f;
			SetAlpha(from);
		}

		private void Update()
		{
			if (time < 0f) return;
			time += Time.deltaTime;
			if (time < duration) {
				SetAlpha(from + (to - from) * time / duration);
			} else {
				Finish();
			}
		}

		public void OnClick()
		{
			if (time >= 0f) Finish();
		}

		private void Finish()
		{
			time = -1f;
			SetAlpha(to);
			if (skipCallback != null) skipCallback();
			if (nextScene != null) Application.LoadLevel(nextScene);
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
