// Engine stand-in: textures; Texture2D keeps its pixels (8-bit RGBA, row 0 at the bottom) and reads/writes PNG.
using System;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum NPOTSupport { None = 0, Restricted = 1, Full = 2 }
	public enum RenderTextureFormat { ARGB32 = 0 }

	public class Texture : Object
	{
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		byte[] data;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		/// <summary>
		/// The mipmap and linear arguments are ignored, so this texture has no mip levels, unlike
		/// Unity's.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			this.format = format;
			Resize(width, height);
		}

		public TextureFormat format { get; private set; }

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			data = new byte[width * height * 4];
			return true;
		}

		public Color GetPixel(int x, int y)
		{
			if (width == 0 || height == 0)
				return Color.clear;
			// Out-of-range coordinates are clamped whatever wrapMode is set, whereas Unity repeats
			// them under TextureWrapMode.Repeat.
			return Pixel(Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1));
		}

		public Color[] GetPixels()
		{
			var colors = new Color[width * height];
			for (int i = 0; i < colors.Length; i++)
				colors[i] = Pixel(i);
			return colors;
		}

		Color Pixel(int index)
		{
			int i = index * 4;
			return new Color32(data[i], data[i + 1], data[i + 2], data[i + 3]);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= width || y >= height)
				return;
			Color32 c = color;
			int i = (y * width + x) * 4;
			data[i] = c.r; data[i + 1] = c.g; data[i + 2] = c.b;
			data[i + 3] = format == TextureFormat.RGB24 ? (byte)255 : c.a;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (colors.Length != blockWidth * blockHeight)
				throw new UnityException("SetPixels called with invalid number of pixels in the array");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}

		// Uploads to the GPU in the engine; the pixels here are already current.
		public void Apply() { }

		// Copies from RenderTexture.active; this stand-in renders no pixels, so the texture keeps its own.
		public void ReadPixels(Rect source, int destX, int destY) { }

		public byte[] EncodeToPNG() { return Png.Encode(width, height, data); }

		public bool LoadImage(byte[] bytes)
		{
			int w = 0, h = 0;
			// Only PNG is decoded here; Unity's LoadImage also reads JPG, which here fails and
			// leaves an 8x8 texture of transparent black.
			byte[] rgba = bytes == null ? null : Png.Decode(bytes, out w, out h);
			if (rgba == null)
			{
				Resize(8, 8);
				return false;
			}
			width = w;
			height = h;
			data = rgba;
			return true;
		}
	}

	public sealed class RenderTexture : Texture
	{
		bool created;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
		}

		public static RenderTexture active { get; set; }
		public bool Create() { return created = true; }
		public bool IsCreated() { return created; }
		public void Release() { created = false; }
		public void DiscardContents() { }
	}
}
