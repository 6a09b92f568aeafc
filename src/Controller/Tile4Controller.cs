/*
 * An image controller that draws a tiled picture with its own copy of the TileSprites4 material.
 * Create passes Tile1 and Tile3 to the shader as one position vector and Tile2 as the size. It
 * binds each graphic's texture to the shader property named by that graphic's key. The sprite
 * bodies are kept so OnDestroy can release them, together with the material, unless the
 * application is quitting.
 */
using UnityEngine;
using System.Collections.Generic;
using ObjectModel;

namespace Controller
{
	public class Tile4Controller : ImageController
	{
		private List<SpriteBody> textures;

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

		public void Create(TilePicture4 tile)
		{
			this.transform.localPosition = Vector3.zero;
			this.Name = tile.Key;
			this.Offset = tile.Offset;
			// Tile2 divided by PixelsToUnits, multiplied by the tile scale on each axis, gives the
			// quad scale.
			this.Scale = Vector3.Scale(tile.Scale, tile.Tile2 / Utility.PixelsToUnits);
			
			Material asset = Resources.Load("Materials/TileSprites4") as Material;
			this.renderer.material = Instantiate(asset) as Material;

			Vector4 position = new Vector4(tile.Tile1.x, tile.Tile1.y, tile.Tile3.x, tile.Tile3.y);
			// Only x and y are set here; z and w stay zero.
			Vector4 size = new Vector4(tile.Tile2.x, tile.Tile2.y);

			this.renderer.material.SetVector("_Position", position);
			this.renderer.material.SetVector("_Size", size);


			this.textures = new List<SpriteBody>();
			foreach (var p in tile.Graphics) {
				p.Value.SpriteBody.Create();
				this.renderer.material.SetTexture(p.Key, p.Value.SpriteBody.Texture);
				this.textures.Add(p.Value.SpriteBody);
			}
		}

		private void OnDestroy()
		{
			if (!ImageController.IsQuitting) {
				Destroy(this.renderer.material);
				foreach (var tex in this.textures) {
					tex.Release();
				}
			}
		}
	}
}
