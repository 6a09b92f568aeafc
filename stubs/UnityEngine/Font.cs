// Engine stand-in: a dynamic font with fixed glyph widths (half the size for ASCII, the full size otherwise) and 3D text.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public struct CharacterInfo
	{
		public float width;
	}

	public sealed class Font : Object
	{
		const int DefaultSize = 16;
		readonly HashSet<(char, int, FontStyle)> glyphs = new HashSet<(char, int, FontStyle)>();

		public Font(string name)
		{
			this.name = name;
			material = new Material("Font Material") { mainTexture = new Texture2D(256, 256) };
		}

		public delegate void FontTextureRebuildCallback();
		public Material material { get; set; }
		/// <summary>
		/// This stub never calls the callback, because no texture is rebuilt here; Unity calls it
		/// whenever the font texture is rebuilt.
		/// </summary>
		public FontTextureRebuildCallback textureRebuildCallback { get; set; }

		public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal)
		{
			foreach (char c in characters)
				glyphs.Add((c, size == 0 ? DefaultSize : size, style));
		}

		// False for a character not requested at that size and style.
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
		{
			size = size == 0 ? DefaultSize : size;
			info = new CharacterInfo { width = ch < 128 ? size * 0.5f : size };
			return glyphs.Contains((ch, size, style));
		}
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public float characterSize { get; set; } = 1;
		public TextAnchor anchor { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
