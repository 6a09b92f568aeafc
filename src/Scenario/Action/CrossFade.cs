/*
 * Cross-fades from the main layer set to the next one. The next set is drawn into a render
 * texture, and a camera controller on the main set blends it in with a copy of the CrossFade
 * material. Both the callback at the end and Immediate release main first and then next, and
 * destroy the next set's component.
 */
using System;
using System.Xml;
using UnityEngine;
using Controller;

namespace Scenario.Action
{
	public class CrossFade : BaseTransition
	{
		public CrossFade(XmlNode node) : base(node) {}

		public override SkippableAction Start(LayerSetController main, LayerSetController next, float duration, float paddingTime)
		{
			next.CreateRenderTexture();
			next.Render();
			Material fadeMaterial = (Material)Resources.Load("Materials/CrossFade");
			// Uses a copy so that setting _BackTex does not change the shared material asset; the
			// copy is destroyed in the callback.
			Material m = (Material)UnityEngine.Object.Instantiate(fadeMaterial);
			m.SetTexture("_BackTex", next.Texture);
			var action = main.gameObject.AddComponent<TransitionCameraController>();
			action.material = m;
			action.Counter = paddingTime;
			action.Duration = duration;
			action.callback = delegate()
			{
				main.Release(null);
				next.Release(main);
				UnityEngine.Object.Destroy(next);
				UnityEngine.Object.Destroy(m);
			};
			return action;
		}
		public override void Immediate(LayerSetController main, LayerSetController next) {
			main.Release(null);
			next.Release(main);
			UnityEngine.Object.Destroy(next);
		}
	}
}
