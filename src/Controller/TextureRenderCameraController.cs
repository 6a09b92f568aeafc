/*
 * A camera that renders into its own render texture when asked to. Each instance is placed under
 * the Objects singleton and given the next value of a shared counter as its index. That index is
 * also its local z, so each camera sits at a different depth. Render creates the texture's
 * resource if needed before drawing, and OnDestroy releases the texture and destroys the object.
 */
using UnityEngine;
using System;

namespace Controller
{
	public class TextureRenderCameraController : MonoBehaviour
	{

		private static int indexCounter = 0;
		protected int index;
		public int Index
		{
			get { return this.index; }
			set
			{
				this.index = value;
				Vector3 pos = this.transform.localPosition;
				pos.x = pos.y = 0;
				pos.z = this.index;
				this.transform.localPosition = pos;
			}
		}

		protected void CreateTexture(int sizeX, int sizeY, bool changeSize)
		{
			if (changeSize) {
				// The orthographic size is half the height in units: 720 pixels with a
				// PixelsToUnits of 100 gives 3.6.
				this.camera.orthographicSize = sizeY / (Utility.PixelsToUnits * 2.0f);
			}
			
			var texture = new RenderTexture(sizeX, sizeY, 24, RenderTextureFormat.ARGB32);
			texture.filterMode = FilterMode.Point;
			this.camera.targetTexture = texture;
		}

		public void RemoveRenderTexture()
		{
			if (this.camera.targetTexture != null) {
				this.camera.targetTexture.DiscardContents();
				this.camera.targetTexture.Release();
				Destroy(this.camera.targetTexture);
			}
			this.camera.targetTexture = null;
		}

		public void Render()
		{
			if (!this.camera.targetTexture.IsCreated()) {
				this.camera.targetTexture.Create();
			}
			if (this.camera.targetTexture.IsCreated()) {
				this.camera.Render();
			}
		}

		protected virtual void Awake()
		{
			this.transform.parent = Singleton<Objects>.Instance.transform;
			this.Index = ++indexCounter;
		}
		private void OnDestroy()
		{
			this.RemoveRenderTexture();
			Utility.DestroyFamily(this.gameObject);
		}
	}
}
