/*
 * An image controller for one sprite segment. Create builds the sprite, gives the renderer its own
 * copy of the default sprite material and places the object at the sprite pivot. It scales the
 * quad to the sprite size in units multiplied by the image scale. OnDestroy frees the material
 * copy and the sprite unless the application is quitting.
 */
using UnityEngine;
using ObjectModel;

namespace Controller
{
	public class SegmentController : ImageController
	{
		private Vector3 textureSize;
		private SpriteBody sprite;

		public override Color Color
		{
			set { this.renderer.material.SetColor("_Color", value); }
		}
		public override bool Enable
		{
			set { this.renderer.enabled = value; }
		}

		/// <summary>
		/// すでにChildrenはセット済みで、DrawDepthもセット済み
		/// </summary>
		public override void Render()
		{
		}

		public void Create(BaseImage image, SpriteInterface graph)
		{
			this.transform.localPosition = Vector3.zero;
			this.Name = image.Key;
			this.Offset = image.Offset;
			this.Scale = image.Scale;

			this.sprite = graph.SpriteBody;
			this.sprite.Create();
			
			Material asset = Resources.Load("Materials/Sprites-Default") as Material;
			// Each segment has its own material instance, so setting Color changes only this
			// segment.
			this.renderer.material = Instantiate(asset) as Material;
			this.renderer.material.mainTexture = sprite.Texture;
			
			this.Position = sprite.Pivot;
			
			this.textureSize.x = sprite.Size.x / Utility.PixelsToUnits;
			this.textureSize.y = sprite.Size.y / Utility.PixelsToUnits;
			this.textureSize.z = 1.0f;
			this.transform.localScale = Vector3.Scale(this.textureSize, image.Scale);
		}

		private void OnDestroy()
		{
			if (!ImageController.IsQuitting) {
				Destroy(this.renderer.material);
				this.sprite.Release();
			}
		}
	}
}
