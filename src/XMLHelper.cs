/*
 * Extension methods that read XML attributes as strings, ints, floats or bools. Every typed reader
 * goes through attrString, so a missing attribute gives null, and the default overloads put their
 * default in place of that null. Numbers parse with the invariant culture, so the decimal
 * separator is '.' whatever the device locale.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Typed readers for XML attributes; a missing attribute gives null or the default.
/// </summary>
public static class XMLHelper
{
	public static string attrString(this XmlNode node, string name)
	{
		// Text and comment nodes have no Attributes collection, so for them every attribute reads
		// as missing.
		XmlAttribute attr = node.Attributes == null ? null : node.Attributes[name];
		return attr == null ? null : attr.Value;
	}

	public static string attrString(this XmlNode node, string name, string defaultValue)
	{
		return attrString(node, name) ?? defaultValue;
	}

	public static string attrNotNullString(this XmlNode node, string name)
	{
		string value = attrString(node, name);
		if (value == null) {
			throw new UnityException("<" + node.Name + "> needs attribute " + name);
		}
		return value;
	}

	public static int? attrInt(this XmlNode node, string name)
	{
		string value = attrString(node, name);
		// A present but malformed or out-of-range value throws instead of falling back to any
		// default.
		return value == null ? (int?)null : int.Parse(value, CultureInfo.InvariantCulture);
	}

	public static int? attrInt(this XmlNode node, string name, int defaultValue)
	{
		return attrInt(node, name) ?? defaultValue;
	}

	public static float? attrFloat(this XmlNode node, string name)
	{
		string value = attrString(node, name);
		return value == null ? (float?)null : float.Parse(value, CultureInfo.InvariantCulture);
	}

	public static float? attrFloat(this XmlNode node, string name, float defaultValue)
	{
		return attrFloat(node, name) ?? defaultValue;
	}

	public static bool attrBool(this XmlNode node, string name, bool defaultValue)
	{
		string value = attrString(node, name);
		return value == null ? defaultValue : bool.Parse(value);
	}
}
