/*
 * Screen transition that blends the next layer set over the current one through a rule texture and
 * a smoothness value. Start renders next into a texture, builds a private copy of the
 * UniversalTransition material and attaches a camera component to main. That component's callback,
 * or Immediate when the transition is skipped, releases next into main and destroys the next
 * controller.
 */
using UnityEngine;
using Controller;
using Scenario.Pseudo;
using System.Xml;

namespace Scenario.Action
{
	/// <summary>
	/// アルファブレンドによる通常演出
	/// </summary>
	public class Universal : BaseTransition
	{
		/// <summary>
		/// ルール画像の名称
		/// </summary>
		private readonly string ruleImage;
		/// <summary>
		/// 境界線の滑らかさ
		/// </summary>
		private readonly float smoothness;

		public Universal(XmlNode node) : base(node)
		{
			ruleImage = XMLHelper.attrString (node, "rule");
			smoothness = XMLHelper.attrFloat (node, "smoothness", 0).Value;
		}

		public override SkippableAction Start (LayerSetController main, LayerSetController next, float duration, float paddingTime)
		{
			// The next layer set must be rendered before its texture is bound as _BackTex below.
			next.CreateRenderTexture ();
			next.Render ();

			// 演出用マテリアル
			Material mat = Resources.Load ("Materials/UniversalTransition") as Material;
			Material newMat = Object.Instantiate (mat) as Material;
			newMat.SetFloat ("_Smoothness", smoothness);
			newMat.SetTexture ("_BackTex", next.Texture);
			// The rule texture is loaded by its name from the resources folder; smoothness
			// defaults to 0.
			newMat.SetTexture("_RuleTex", Resources.Load("Textures/UniversalTransition/" + ruleImage) as Texture2D);

			// ランタイムアタッチ用コンポーネント
			TransitionCameraController attachable = main.gameObject.AddComponent<TransitionCameraController> ();
			attachable.material = newMat;
			attachable.Counter = paddingTime;
			attachable.Duration = duration;
			// Runs when the transition ends. It also destroys the material copy, which Immediate
			// never creates.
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
