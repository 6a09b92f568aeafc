/*
 * Builds character sets from XML definitions and keeps the ones in use rendered into their fonts'
 * textures. Awake parses each XML asset and turns every child of its last top-level node into a
 * CharacterSet through Create. Create loads each named font once from Resources and pairs it with
 * its own copy of fontMaterial. Use renders a set the first time it is requested. When a font's
 * texture is rebuilt, its callback renders again the in-use sets on that font and updates the
 * material's texture size.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

namespace Controller {
	public class FontManager : MonoBehaviour {
		private struct FontAndMaterial {
		    public Font font;
		    public Material material;
		}
	
	    [SerializeField]
	    private Material fontMaterial;
	    [SerializeField]
	    private string fontPath = "Font";
	    [SerializeField]
	    private string defaultSet = "default";
	    [SerializeField]
	    private List<TextAsset> xmls;
	
	    Dictionary<string, Helper.CharacterSet> characterSets;
	    Dictionary<string, FontAndMaterial> fonts;
	    Dictionary<string, bool> usingCharSet;
	
	    Helper.CharacterSet Create(XmlNode node) {
	        FontAndMaterial set;
	        string    key        = XMLHelper.attrNotNullString(node, "key");
	        string    fontName   = XMLHelper.attrNotNullString(node, "font");
	        int       size       = XMLHelper.attrInt(node, "size").Value;
	        string    styleName  = XMLHelper.attrString(node, "style", "normal");
	        string    characters = node.InnerText;
	        if (!fonts.TryGetValue(fontName, out set)) {
	            // With the default fontPath, font "Body" loads from Resources path Font/Body; a
	            // missing font stops loading with an exception.
	            set.font = Resources.Load<Font> (fontPath + "/" + fontName);
	            if(set.font == null) {
	                throw new UnityException("No font: " + fontName );
	            }
	            set.material = Instantiate(fontMaterial) as Material;
	            set.material.mainTexture = set.font.material.mainTexture;
	            // On a texture rebuild, every set in use on this font is rendered again, and
	            // _TextureSizeX and _TextureSizeY follow the new texture's size.
	            set.font.textureRebuildCallback = delegate {
	                Reflesh(fontName);
	                Texture t = set.font.material.mainTexture;
	                set.material.SetFloat("_TextureSizeX",t.width);
	                set.material.SetFloat("_TextureSizeY",t.height);
	            };

	            fonts.Add(fontName, set);
	        }
	        FontStyle style = Utility.ParseStyle(styleName);
	        return new Helper.CharacterSet(key, set.font, fontName, set.material, style, size, characters);
	    }

	    void Use(string key) {
	        // Rendering happens only on first use: a key already in use returns at once, and an
	        // unknown key throws.
	        if(usingCharSet.ContainsKey(key)) {
	            return;
	        }
	        if(!characterSets.ContainsKey(key)) {
	            throw new UnityException("No such charset:" + key);
	        }
	        characterSets[key].Render();
	        usingCharSet.Add(key,true);
	    }

	    void Unuse(string key) {
	        usingCharSet.Remove(key);
	    }

	    void Reflesh(string fontName) {
	        foreach (var v in usingCharSet) {
				Helper.CharacterSet c = characterSets[v.Key];
	            if ( c.FontName == fontName ) {
	                c.Render();
	            }
	        }
	    }
	
	    public Helper.CharacterSet FindCharSet() {
	        return FindCharSet (defaultSet);
	    }
	
	    public Helper.CharacterSet FindCharSet (string key) {
	        Use(key);
	        return characterSets[key];
	    }
	
	    void Awake() {
	        characterSets = new Dictionary<string, Helper.CharacterSet>();
	        fonts = new Dictionary<string, FontAndMaterial>();
	        usingCharSet = new Dictionary<string, bool>();
	        foreach (var xml in xmls) {
	            XmlDocument doc = new XmlDocument();
	            // A null resolver keeps XmlDocument from fetching external resources referenced by
	            // the XML.
	            doc.XmlResolver = null;
	            doc.LoadXml( xml.text );
	            foreach (XmlNode node in doc.LastChild) {
	                Helper.CharacterSet c = Create(node);
	                // A key repeated across the XML files makes Dictionary.Add throw.
	                characterSets.Add(c.Key, c);
	            }
	        }
	        // The default set must be defined, or Awake throws.
	        Use (defaultSet);
	    }
	}
}
