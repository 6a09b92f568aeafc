using System.Collections.Generic;
using UnityEngine;
using Controller;

namespace Helper
{
	/// <summary>
	/// Lays text out in lines of lineWidth pixels, each line one CharactersController made from
	/// linePrefab; a break moves down by lineHeight times the character size.
	/// </summary>
	public class TextLinesController : MonoBehaviour
	{
		[SerializeField]
		GameObject linePrefab;

		public float lineWidth = 800;
		public float lineHeight = 1;
		// Pixel position of the next character, from the top-left of the text, y up.
		public Vector2 charPosition;
		public CharacterSet characterSet;

		private Color color = Color.white;
		private List<CharactersController> lines = new List<CharactersController>();
		private CharactersController line;

		public CharacterSet CharacterSet
		{
			set
			{
				characterSet = value;
				foreach (CharactersController l in lines) {
					l.CharacterSet = value;
				}
			}
		}

		public Color Color
		{
			set
			{
				color = value;
				foreach (CharactersController l in lines) {
					l.Color = value;
				}
			}
		}

		/**
		 * 振り分けた文字の行位置を取得する
		 * 行頭位置を超える場合は改行する
		 * */
		public Vector2 GetPosition(char c)
		{
			CharacterInfo info = characterSet.GetCharacterInfo(c);
			// Breaks the line before placing a character whose right edge would reach lineWidth, so a
			// glyph never runs past the box.
			if(charPosition.x + info.width >= lineWidth) {
				BreakLine();
			}
			
			//キャラクタの位置はユニット単位なので、ピクセルに変換
			Vector2 position = charPosition / Utility.PixelsToUnits;
			charPosition.x += info.width;

			return position;
		}

		public void Add(char c)
		{
			if (line == null) {
				AddLine();
			}
			GetPosition(c);
			line.Text += c;
		}

		public void BreakLine()
		{
			charPosition.x = 0;
			charPosition.y -= lineHeight * characterSet.CharSize;
			AddLine();
		}

		public void Clear()
		{
			Utility.DestroyChildren(gameObject);
			lines.Clear();
			line = null;
			charPosition = Vector2.zero;
		}

		public CharactersController CreateLine()
		{
			GameObject obj = Instantiate(linePrefab) as GameObject;
			obj.transform.parent = transform;
			CharactersController c = obj.GetComponent<CharactersController>();
			c.CharacterSet = characterSet;
			c.Color = color;
			c.Text = "";
			return c;
		}

		protected virtual void AddLine()
		{
			line = CreateLine();
			line.name = "Line" + lines.Count;
			line.transform.localPosition = charPosition / Utility.PixelsToUnits;
			lines.Add(line);
		}
	}
}
