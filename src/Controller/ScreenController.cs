/*
 * A layer controller that draws one texture at its pixel size and forwards its values to every
 * registered LayerSetController. Position, quake, scale, filter and blend all go to those sets.
 * Each property setter stores its value and reapplies its group through SetPosition, SetScale or
 * SetColor. Alpha is the only value applied to this object's own materials, as white with that
 * alpha. Layer sets are added at the front of the list and popped from the end, and ClearLayerSet,
 * also run on destroy, destroys their objects.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller
{
	public class ScreenController : LayerController
	{
		private Vector3 textureSize;
		private Vector3 position;
		private Vector3 quake;
		private Vector3 enlargeScale;
		private Color blend;
		private float alpha;

		private Color Color
		{
			set
			{
				foreach (Material material in this.renderer.materials)
				{
					material.SetColor("_Color", value);
				}
			}
		}

		public override Vector3 Position
		{
			get { return this.position; }
			set
			{
				this.position = value;
				this.SetPosition();
			}
		}
		public override Vector3 Quake
		{
			get { return this.quake; }
			set
			{
				this.quake = value;
				this.SetPosition();
			}
		}
		public override Vector3 EnlargeScale
		{
			get { return this.enlargeScale; }
			set
			{
				this.enlargeScale = value;
				this.SetScale();
			}
		}
		public override float Alpha
		{
			get { return this.alpha; }
			set
			{
				this.alpha = value;
				this.SetColor();
			}
		}
		public override Color Blend
		{
			get { return this.blend; }
			set
			{
				this.blend = value;
				this.SetColor();
			}
		}

		public override bool Enable
		{
			get { return this.renderer.enabled; }
			set
			{
				enabled = value;
				this.renderer.enabled = value;
			}
		}

		protected override void SetPosition()
		{
			foreach (LayerSetController cameraController in this.cameraControllers) {
				cameraController.Origin = this.origin;
				cameraController.Position = this.position;
				cameraController.Quake = this.quake;
			}
		}
		protected override void SetScale()
		{
			foreach (LayerSetController cameraController in this.cameraControllers) {
				cameraController.Scale = this.scale;
				cameraController.EnlargeScale = this.enlargeScale;
			}
		}
		protected override void SetColor()
		{
			var col = Color.white;
			col.a = this.alpha;
			this.Color = col;
			foreach (LayerSetController cameraController in this.cameraControllers) {
				cameraController.Filter = this.filter;
				cameraController.Blend = this.blend;
			}
		}

		/// <summary>
		/// No transition is offered for this layer; callers get null.
		/// </summary>
		public override QuittableAction CreateTrasition(ObjectModel.BaseImage objImage)
		{
			return null;
		}

		private Texture texture;
		public Texture Texture
		{
			get { return this.texture; }
			set
			{
				this.texture = value;
				// If PixelsToUnits were 100, a 1024x768 texture would give a scale of 10.24 x
				// 7.68.
				this.textureSize.x = texture.width / (Utility.PixelsToUnits * 1.0f);
				this.textureSize.y = texture.height / (Utility.PixelsToUnits * 1.0f);
				this.textureSize.z = 1.0f;

				this.transform.localScale = this.textureSize;
				this.renderer.material.mainTexture = texture;
			}
		}

		private List<LayerSetController> cameraControllers;
		public void AddLayerSet(LayerSetController controller)
		{
			// Inserting at the front means PopLayerSet, which takes the last entry, removes the
			// earliest set added.
			cameraControllers.Insert(0, controller);
		}
		/// <summary>
		/// At least one set must be present; on an empty list the index is -1.
		/// </summary>
		public void PopLayerSet()
		{
			int index = this.cameraControllers.Count - 1;
			// Objects Unity has already destroyed are skipped, but their entries are still
			// removed.
			if (cameraControllers[index].gameObject != null) {
				Destroy(cameraControllers[index].gameObject);
			}
			this.cameraControllers.RemoveAt(index);
		}
		public void ClearLayerSet()
		{
			foreach (LayerSetController cameraController in this.cameraControllers) {
				if (cameraController.gameObject != null) {
					Destroy(cameraController.gameObject);
				}
			}
			this.cameraControllers.Clear();
		}

		protected override void Awake()
		{
			base.Awake();
			this.cameraControllers = new List<LayerSetController>();
		}
		protected override void OnDestroy()
		{
			// The layer set objects are destroyed along with this screen.
			this.ClearLayerSet();
			base.OnDestroy();
		}
	}
}
