/*
 * Screen transition that renders the next layer set into a texture and blends it over the current
 * one, using a shader material driven by a camera component on the main layer set. When the
 * transition finishes, or when it is skipped, next is released into main and the next controller
 * is destroyed.
 */
using UnityEngine;
using Akomachi;
using Controller;
using Scenario.Pseudo;
using System.Xml;

namespace Scenario.Action
{
	public class NNBlur : BaseTransition
	{
		private readonly float pivotX;
		private readonly float pivotY;
		private readonly float curve;

		public NNBlur (XmlNode node) : base(node)
		{
			pivotX = XMLHelper.attrFloat (node, "pivotx", 0).Value;
			// pivoty is flipped, so an input of 0.25 is stored as 0.75; pivotx is used unchanged.
			// curve defaults to 8.
			pivotY = 1 - XMLHelper.attrFloat (node, "pivoty", 0).Value;
			curve = XMLHelper.attrFloat (node, "curve", 8).Value;
		}

		public override SkippableAction Start (LayerSetController main, LayerSetController next, float duration, float paddingTime)
		{
			// The texture must exist and be rendered before it is bound as _BackTex below.
			next.CreateRenderTexture ();
			next.Render ();

			Material mat = Resources.Load ("Materials/NNTransition") as Material;
			// A copy is made so the per-transition properties set below stay off the loaded
			// material; the end callback destroys this copy.
			Material newMat = Object.Instantiate (mat) as Material;
			newMat.SetFloat ("_Curve", curve);
			newMat.SetVector ("_Size", Singleton<GameManager>.Instance.resolution);
			newMat.SetVector ("_Pivot", new Vector4 (pivotX, pivotY));
			newMat.SetTexture ("_BackTex", next.Texture);

			TransitionCameraController attachable = main.gameObject.AddComponent<TransitionCameraController> ();
			attachable.material = newMat;
			attachable.Counter = paddingTime;
			attachable.Duration = duration;
			// Runs when the camera component finishes. main is released first, and then next is
			// released with main as its argument.
			attachable.callback = delegate() {
				main.Release(null);
				next.Release(main);
				Object.Destroy (next);
				Object.Destroy (newMat);
			};

			return attachable;
		}

		public override void Immediate (LayerSetController main, LayerSetController next)
		{
			main.Release (null);
			next.Release (main);
			Object.Destroy (next);
		}
	}
} // namespace Scenario.Action
