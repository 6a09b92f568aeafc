/*
 * Wraps the TextMesh on the same GameObject, passing text, size, anchor and colour through to it,
 * and keeps opacity on a per-instance material. Awake must run before the CharacterSet setter, and
 * Opacity works only after that setter has created the material.
 */
using UnityEngine;
using Helper;

namespace Controller {
	public class CharactersController : MonoBehaviour {

		TextMesh textMesh;
		Material material;
		CharacterSet characterSet;
		float alpha;

		public Material Material { get { return material; } }
		public string Text { get { return textMesh.text; } set { textMesh.text = value; } }
		public float Scale { get { return textMesh.characterSize; } set { textMesh.characterSize = value; } }
        public TextAnchor Anchor { get { return textMesh.anchor; } set { textMesh.anchor = value; } }
		public float Opacity { get { return material.GetFloat("_Opacity"); } set { material.SetFloat("_Opacity", value); } }
        public Color Color { get { return textMesh.color; } set { textMesh.color = value; } }

		public CharacterSet CharacterSet {
			set {
				characterSet   =  value;
				// A private copy lets Opacity change this text alone rather than every user of the
				// set's material.
				material       =  Instantiate(characterSet.Materail) as Material;
				textMesh.font  =  characterSet.Font;
				textMesh.fontSize = characterSet.CharSize;
				textMesh.fontStyle = characterSet.FontStyle;
				GetComponent<Renderer>().material = material;
			}
		}
		void Awake() {
			textMesh = GetComponent<TextMesh>();
		}

		void OnDestroy() {
			// Frees the copy made in the CharacterSet setter.
			Destroy(material);
		}
	}
}
