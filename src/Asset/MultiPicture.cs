/*
 * A picture composed from several shared sub-pictures. It counts as local or available only when
 * all of them are. Once every sub-picture is ready, it draws them into one texture whose size and
 * pivot come from their combined rects, then gives back its hold on each sub-picture.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Asset
{
public class MultiPicture : Picture
{
	List<AssetCounter<TextureInterface>> pictures;

	public MultiPicture()
		: base()
	{
		pictures = new List<AssetCounter<TextureInterface>>();
	}

	public override bool IsOnLocal
	{
		get
		{
			return pictures.TrueForAll(pic => pic.IsOnLocal);
		}
	}

	public override bool IsAvailable
	{
		get
		{
			return pictures.TrueForAll(pic => pic.IsAvailable);
		}
	}

	public override void Download()
	{
		var count = pictures.Count;
		// Each sub-picture that finishes, or is already local, counts down once, and
		// DownloadCallback fires on the last one. With an empty list nothing counts down, so it
		// never fires.
		Action subdownloadCallback = () =>	{ if (--count == 0){ DownloadCallback(); } };

		foreach (var pic in pictures)
		{
			if (pic.IsOnLocal)
			{
				subdownloadCallback();
			}
			else
			{
				pic.Download(subdownloadCallback);
			}
		}
	}

	public override void Create()
	{
		var count = pictures.Count;
		Action subcreateCallback = () => 
		{
			if (--count == 0)
			{
				Texture = CreateTexture();
				foreach (var pic in pictures)
				{
					// The pixels are already copied, so the count taken by each pic.Create is
					// given back here.
					pic.Release();
				}
				CreateCallback();
			}
		};

		foreach (var pic in pictures)
		{
			pic.Create(subcreateCallback);
		}
	}


	public override void Remove()
	{
		foreach (var pic in pictures)
		{
			pic.Remove();
		}
	}

	public void AddPicture(AssetCounter<TextureInterface> picture)
	{
		pictures.Add(picture);
	}

	Rect SetSum()
	{
		var rects = new List<Rect>();
		foreach (var pic in pictures)
		{
			rects.Add(pic.Asset.Rect);
		}
		var rect = rects.SetSum();

		if (rect != null)
		{
			Size = new Vector2(rect.Value.width, rect.Value.height);
			Pivot = -rect.Value.center;

			return rect.Value;
		}

		// If SetSum yields no rect, the texture gets zero size and Size and Pivot stay unchanged.
		return default(Rect);
	}

	Texture2D CreateTexture()
	{
		var rect = SetSum();

		var offset = new Vector2(rect.x, rect.y);
		var texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.ARGB32, false);
		texture.filterMode = FilterMode.Bilinear;
		texture.wrapMode = TextureWrapMode.Clamp;

		foreach (var pic in pictures)
		{
			var r = pic.Asset.Rect;
			var p = pic.Asset.Texture.GetPixels();
			var rr = new Rect(r);
			// Centers each sub-texture on its pivot, measured from the combined rect's lower-left
			// corner, which is the target's origin.
			rr.center = pic.Asset.Pivot - offset;
			texture.SetPixels(
				(int)rr.x,
				(int)rr.y,
				(int)rr.width,
				(int)rr.height,
				p);
		}

		texture.Apply();

		return texture;
	}
}

}
