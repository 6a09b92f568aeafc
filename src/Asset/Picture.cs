/*
 * A downloaded PNG or JPG image decoded from its local file into a Texture2D, with a size and
 * pivot that give the rect the image occupies. MultiPicture uses that rect to place it.
 */
using UnityEngine;
using System;

namespace Asset
{
public class Picture : DownloadAsset, AssetInterface, AssetWithAnyCallbacks, TextureInterface
{
	Texture2D texture;
	Vector2 size;
	Vector2 pivot;
	TextureFormat format;

	public Picture() :
		this(Vector2.zero, Vector2.zero)
	{
	}

	public Picture(Vector2 size) :
		this(size, Vector2.zero)
	{
	}
	public Picture(Vector2 size, Vector2 pivot)
	{
		Init(size, pivot);
	}

	public void Init(Vector2 size, Vector2 pivot)
	{
		texture = null;
		Size = size;
		Pivot = pivot;
		format = TextureFormat.RGBA32;
	}

	#region DownloadAsset

	public override Location Location
	{
		set {
			base.Location = value;
			// The extension picks the format: png gives RGBA32 with alpha, jpg gives RGB24, and
			// any other extension throws while the location is being set.
			switch (value.ExtName)
			{
			case "png":
				format = TextureFormat.RGBA32;
				break;
			case "jpg":
				format = TextureFormat.RGB24;
				break;
			default:
				throw new System.Exception("Unknown Extname:" + value.SourceURI);
			}
		}
	}

	public override bool IsAvailable { get { return texture != null; } }

	public override void Create()
	{
		var bytes = Helper.FileUtils.Load(Path);
		texture = new Texture2D((int)size.x, (int)size.y, format, false);

		// LoadImage replaces the texture's contents and dimensions with the decoded image. A
		// failed decode throws, and the create callbacks do not run.
		if (!texture.LoadImage(bytes))
		{
			throw new UnityException("Error occured in creating Texture.");
		}

		CreateCallback();
	}

	public override void Release()
	{
		GameObject.Destroy(texture);
		texture = null;
	}
	#endregion

	#region TextureInterface

	public Texture2D Texture
	{ 
		get { return texture; }
		protected set { texture = value; }
	}

	public Vector2 Size { 
		get { return size; }
		protected set { size = value; }
	}

	public Vector2 Pivot{ 
		get { return pivot; }
		protected set { pivot.x = value.x; pivot.y = -value.y; }
	}
	
	
	public Rect Rect {
		get {
			// Example: size (100,50) with Pivot set to (10,5) stores (10,-5). Then ps is (40,30),
			// giving the rect (-40,-30,100,50), whose center is the stored pivot.
			var ps = Size * 0.5f - Pivot;
			return new Rect (-ps.x, -ps.y, Size.x, Size.y);
		}
	}

	#endregion
}

}
