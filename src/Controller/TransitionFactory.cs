using UnityEngine;
using ObjectModel;

namespace Controller
{
	/// <summary>
	/// Builds the action that changes a SingleImageController's image, driven by its cross-fade. In
	/// general the new image's copies fade in as swap images while the old images stay hidden.
	/// </summary>
	public class TransitionFactory
	{
		protected SingleImageController controller;

		public TransitionFactory(SingleImageController controller)
		{
			this.controller = controller;
		}

		public virtual SkippableAction Create(BaseImage from, BaseImage to)
		{
			foreach (ImageController image in to.Create(controller)) {
				controller.AddSwapImage(image);
			}
			controller.SwapAlpha = 0f;
			QuittableAction action = controller.gameObject.AddComponent<QuittableAction>();
			action.CallUpdate = (t, vars) => { controller.SwapAlpha = t; };
			return action;
		}
	}

	/// <summary>
	/// Pictures: the new picture fades in over the old one, which stays shown.
	/// </summary>
	public class FadeTransitionFactory : TransitionFactory
	{
		public FadeTransitionFactory(SingleImageController controller) : base(controller) {}

		public override SkippableAction Create(BaseImage from, BaseImage to)
		{
			SkippableAction action = base.Create(from, to);
			controller.Enable = true;
			return action;
		}
	}

	/// <summary>
	/// Single sprites: one transition image blends the two textures through FlexibleCrossFade.
	/// </summary>
	public class LightTransitionFactory : TransitionFactory
	{
		public LightTransitionFactory(SingleImageController controller) : base(controller) {}

		public override SkippableAction Create(BaseImage from, BaseImage to)
		{
			SpriteBody front = from.SpriteInterface.SpriteBody;
			SpriteBody back = to.SpriteInterface.SpriteBody;
			// Both textures are held until the blend ends.
			front.Create();
			back.Create();

			GameObject obj = Singleton<Objects>.Instance.NewTransition();
			TransitionController image = obj.GetComponent<TransitionController>();
			FlexibleCrossFade fade = obj.AddComponent<FlexibleCrossFade>();
			fade.SetFrontSprite(front.Texture, front.Size / Utility.PixelsToUnits, from.Scale);
			fade.SetBackSprite(back.Texture, back.Size / Utility.PixelsToUnits, to.Scale);
			fade.FrontOffset = from.Offset + front.Pivot;
			fade.BackOffset = to.Offset + back.Pivot;
			Rect sum = fade.SumRect();
			fade.CallBack = () => {
				Object.Destroy(fade.Material);
				front.Release();
				back.Release();
			};

			controller.AddSwapImage(image);
			image.renderer.material = fade.Material;
			image.Offset = sum.center;
			image.Scale = new Vector3(sum.width, sum.height, 1f);
			controller.SwapAlpha = 1f;
			return fade;
		}
	}
}
