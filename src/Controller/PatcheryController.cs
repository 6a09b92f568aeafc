/*
 * Draws a patchery image with its own copy of a shared material. Create sets name, offset and
 * scale, then passes size, texture size and texture offset to the shader along with the sprite
 * texture. When destroyed, it destroys the material copy and releases the sprite, except while the
 * scene is being torn down.
 */
using UnityEngine;

namespace Controller
{
public class PatcheryController : ImageController
{
	ObjectModel.SpriteBody sprite;

	public PatcheryController()
	{
	}
	
	public override Color Color {
		set { renderer.material.SetColor("_Color", value); }
	}

	public override bool Enable {
		set { renderer.enabled = value; }
	}
	
	public override void Render() {}
    
	/**
	 * 画像要素を設定
	 * 必ずInstantiateして呼び出すこと
	 * */
	public void Create(ObjectModel.Patchery patchery)
	{
		sprite = patchery.Graphic.SpriteBody;
		transform.localPosition = Vector3.zero;
		Name = patchery.Key;
		Offset = patchery.Offset;
		// Scale is in world units: the pixel size divided by pixels per unit, multiplied by the
		// model's scale.
		Scale = Vector3.Scale(patchery.Scale, patchery.Size / Utility.PixelsToUnits);
		Material sample = Resources.Load("Materials/PatcherySpritesTranspose") as Material;
		// Each controller gets its own material instance, so the per-object values set below do
		// not affect other objects; OnDestroy frees the copy.
		renderer.material = Instantiate(sample) as Material;
		Vector4 size = new Vector4(patchery.Size.x, patchery.Size.y, patchery.TextureSize.x, patchery.TextureSize.y);
		renderer.material.SetVector("_Size", size);
		renderer.material.SetFloat("_Offset", patchery.TextureOffset);
		renderer.material.mainTexture = sprite.Texture;
    }
	
	private void OnDestroy()
	{
		if(!IsQuitting) {
			Destroy(renderer.material);
			sprite.Release();
		}
	}
}
}
