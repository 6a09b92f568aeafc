// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Helper
{
    public class CharacterSet
    {
        public CharacterSet(string key, Font font, string fontName, Material material, FontStyle style, int size, string characters) { }
        public int CharSize { get; set; }
        public Font Font { get; set; }
        public string FontName { get; set; }
        public FontStyle FontStyle { get; set; }
        public string Key { get; set; }
        public Material Materail { get; set; }
        public CharacterInfo GetCharacterInfo(char c) { throw new System.NotImplementedException(); }
        public void Render() { throw new System.NotImplementedException(); }
    }
}
