// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public static class XMLHelper
{
    public static bool attrBool(this XmlNode node, string name, bool defaultValue) { throw new System.NotImplementedException(); }
    public static float? attrFloat(this XmlNode node, string name) { throw new System.NotImplementedException(); }
    public static float? attrFloat(this XmlNode node, string name, float defaultValue) { throw new System.NotImplementedException(); }
    public static int? attrInt(this XmlNode node, string name) { throw new System.NotImplementedException(); }
    public static int? attrInt(this XmlNode node, string name, int defaultValue) { throw new System.NotImplementedException(); }
    public static string attrNotNullString(this XmlNode node, string name) { throw new System.NotImplementedException(); }
    public static string attrString(this XmlNode node, string name) { throw new System.NotImplementedException(); }
    public static string attrString(this XmlNode node, string name, string defaultValue) { throw new System.NotImplementedException(); }
}
