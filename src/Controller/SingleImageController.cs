/*
 * An object controller that shows one BaseImage as a set of child ImageControllers and builds
 * timed actions for changing it. Setting ImageModel to a different key destroys the children and
 * lets the model create new ones. CreateTrasition chooses a cross-fade when children exist and a
 * new image is given, a fade-in when there is only a new image, and a fade-out when there are only
 * children. Otherwise it returns nothing. Swap images are kept in a separate list and colored
 * through SwapAlpha.
 */
using UnityEngine;
using System.Collections.Generic;
using ObjectModel;

namespace Controller
{
	public class SingleImageController : ObjectController
	{
		private bool enabledImages;
		private List<ImageController> images;
		private List<ImageController> swapImages;
		private BaseImage imageModel;

		public override bool Enable
		{
			get { return this.enabledImages; }
			set
			{
				this.enabledImages = value;
				foreach (ImageController ctrl in this.images) {
					ctrl.Enable = value;
				}
			}
		}

		/// <summary>
		/// The swap color is filter times Blend with the alpha scaled again: filter alpha 1, blend
		/// alpha 0.5 and value 0.4 give 0.2.
		/// </summary>
		public float SwapAlpha
		{
			set
			{
				var col = this.filter;
				col *= this.Blend;
				col.a *= value;
				SetSwapColor(col);
			}
		}

		protected override void SetColor(Color col)
		{
			foreach (ImageController controller in this.images)
			{
				controller.Color = col;
			}
		}

		protected void SetSwapColor(Color col)
		{
			foreach (ImageController controller in this.swapImages)
			{
				controller.Color = col;
			}
		}

		public void AddImage(ImageController image)
		{
			this.images.Add(image);
			image.transform.parent = this.gameObject.transform;
			var pos = image.transform.localPosition;
			pos.z = 0.0f;
			image.transform.localPosition = pos;
		}
		public void AddSwapImage(ImageController image)
		{
			this.swapImages.Add(image);
			image.transform.parent = this.gameObject.transform;
			var pos = image.transform.localPosition;
			// The offset from the main images' z of 0 keeps the two sets from sharing a depth.
			pos.z = -0.0001f;
			image.transform.localPosition = pos;
		}

		public BaseImage ImageModel
		{
			get
			{
				return this.imageModel;
			}
			set
			{
				// The same key as the current model does nothing, so the existing child objects
				// are kept.
				if (this.imageModel != null && value != null && this.imageModel.Key == value.Key) {
					return;
				}

				this.imageModel = value;
				Utility.DestroyChildren(this.gameObject);
				this.images.Clear();
				this.swapImages.Clear();

				if (this.imageModel != null) {
					this.images = this.imageModel.Create(this);
				}
				this.SetColor();
			}
		}

		private void StopTransition()
		{
		}

		public override QuittableAction CreateTrasition(BaseImage _imageModel)
		{
			// The same key returns no action, which matches the early return in ImageModel.
			if (this.imageModel != null && _imageModel != null && this.imageModel.Key == _imageModel.Key) {
				return null;
			}

			this.StopTransition();
			if (this.transform.childCount > 0 && _imageModel != null) {
				return this.CreateCrossFade(_imageModel);
			}
			if (_imageModel != null) {
				return this.CreateFadeIn(_imageModel);
			}
			if (this.transform.childCount > 0) {
				return this.CreateFadeOut();
			}

			return null;
		}
		public QuittableAction CreateCrossFade(BaseImage _imageModel)
		{
			this.Enable = false;

			TransitionFactory factory = null;
			// Two single sprites use the light transition and two pictures use the fade
			// transition; any other pair uses the general factory.
			if (this.ImageModel.IsSingleSprite && _imageModel.IsSingleSprite) {
				factory = new LightTransitionFactory(this);
			} else if (this.ImageModel.IsPicture && _imageModel.IsPicture) {
				factory = new FadeTransitionFactory(this);
			} else {
				factory = new TransitionFactory(this);
			}

			SkippableAction transition = factory.Create(this.ImageModel, _imageModel);
			QuittableAction action = this.gameObject.AddComponent<QuittableAction>();
			// The transition's own update is turned off; the action's CallUpdate drives it with t
			// instead.
			transition.enabled = false;

			action.CallUpdate = (t, vars) =>
			{
				transition.Call(t);
			};
			// When the action finishes, the transition is skipped to its end, the new model
			// replaces the old one and the images are shown again.
			action.CallBack = () =>
			{
				transition.Skip();
				this.actions.variables = this;
				this.ImageModel = _imageModel;
				this.Enable = true;
			};

			return action;
		}

		public QuittableAction CreateFadeIn(BaseImage _imageModel)
		{
			this.ImageModel = _imageModel;
			// The image starts fully transparent, and the action raises its alpha to t.
			this.Alpha = 0.0f;

			QuittableAction action = this.gameObject.AddComponent<QuittableAction>();
			action.CallUpdate = (float t, ObjectVariables vars) => { vars.Alpha = t; };
			return action;
		}

		public QuittableAction CreateFadeOut()
		{
			QuittableAction action = this.gameObject.AddComponent<QuittableAction>();
			action.CallUpdate = (t, vars) => {
				vars.Alpha = 1.0f - t;
			};
			// Once faded out, the object destroys itself.
			action.CallBack = () => {
				this.DestorySelf();
			};
			return action;
		}

		public void Render()
		{
			foreach (ImageController image in this.images) {
				image.Render();
			}
		}

		protected override void Awake()
		{
			this.images = new List<ImageController>();
			this.swapImages = new List<ImageController>();
			base.Awake();

			this.Enable = true;
		}
		protected override void OnDestroy()
		{
			Utility.DestroyChildren(this.gameObject);
			base.OnDestroy();
		}
	}
}
