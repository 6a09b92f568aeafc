using UnityEngine;

namespace Helper
{
	/// <summary>
	/// A font at one size and style, with the characters to keep rendered in its texture.
	/// </summary>
	public class CharacterSet
	{
		private string key;
		private Font font;
		private string fontName;
		private Material material;
		private FontStyle style;
		private int size;
		private string characters;

		public CharacterSet(string key, Font font, string fontName, Material material, FontStyle style, int size, string characters)
		{
			this.key = key;
			this.font = font;
			this.fontName = fontName;
			this.material = material;
			this.style = style;
			this.size = size;
			this.characters = characters;
		}

		public string Key { get { return key; } }
		public Font Font { get { return font; } }
		public string FontName { get { return fontName; } }
		public Material Materail { get { return material; } }
		public FontStyle FontStyle { get { return style; } }
		public int CharSize { get { return size; } }

		public void Render()
		{
			font.RequestCharactersInTexture(characters, size, style);
		}

		/// <summary>
		/// A character missing from the list is rendered on first use.
		/// </summary>
		public CharacterInfo GetCharacterInfo(char c)
		{
			CharacterInfo info;
			if (!font.GetCharacterInfo(c, out info, size, style)) {
				font.RequestCharactersInTexture(c.ToString(), size, style);
				font.GetCharacterInfo(c, out info, size, style);
			}
			return info;
		}
	}
}
