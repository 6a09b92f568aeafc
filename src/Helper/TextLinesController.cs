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

		/// <summary>
		/// Wraps by the same rule as MessageLinesController.GetPosition, so both stay in step.
		/// </summary>
		public void Add(char c)
		{
			if (line == null) {
				AddLine();
			}
			CharacterInfo info = characterSet.GetCharacterInfo(c);
			if (charPosition.x + info.width >= lineWidth) {
				BreakLine();
			}
			line.Text += c;
			charPosition.x += info.width;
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
