// Save-file library stand-in: values kept by tag in small binary files; an identifier is "file" or "file?tag=name".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ES2
{
	public static bool Exists(string identifier)
	{
		string tag;
		string path = Parse(identifier, out tag);
		return File.Exists(path) && (!identifier.Contains("?") || ES2File.Read(path).ContainsKey(tag));
	}

	// Deletes the tag if one is named, else the whole file.
	public static void Delete(string identifier)
	{
		string tag;
		string path = Parse(identifier, out tag);
		if (!File.Exists(path)) return;
		if (!identifier.Contains("?")) { File.Delete(path); return; }
		var tags = ES2File.Read(path);
		if (tags.Remove(tag)) ES2File.Write(path, tags);
	}

	public static void Save<T>(T param, string identifier)
	{
		string tag;
		string path = Parse(identifier, out tag);
		var tags = File.Exists(path) ? ES2File.Read(path) : new Dictionary<string, byte[]>();
		tags[tag] = ES2File.Encode(typeof(T), param);
		ES2File.Write(path, tags);
	}

	public static T Load<T>(string identifier)
	{
		string tag;
		string path = Parse(identifier, out tag);
		byte[] bytes;
		if (!ES2File.Read(path).TryGetValue(tag, out bytes)) throw new KeyNotFoundException("ES2: no tag '" + tag + "' in " + path);
		return (T)ES2File.Decode(typeof(T), bytes);
	}

	// The bytes become the whole file.
	public static void SaveRaw(byte[] bytes, string identifier)
	{
		string tag;
		string path = Parse(identifier, out tag);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, bytes);
	}

	public static void SaveImage(Texture2D param, string identifier) { SaveRaw(param.EncodeToPNG(), identifier); }

	public static Texture2D LoadImage(string identifier)
	{
		string tag;
		var tex = new Texture2D(2, 2);
		tex.LoadImage(File.ReadAllBytes(Parse(identifier, out tag)));
		return tex;
	}

	// The full path of the identifier's file (relative ones under persistentDataPath) and its tag (default: the file name).
	internal static string Parse(string identifier, out string tag)
	{
		int q = identifier.IndexOf('?');
		string file = q < 0 ? identifier : identifier.Substring(0, q);
		tag = Path.GetFileName(file);
		if (q >= 0)
			foreach (var p in identifier.Substring(q + 1).Split('&'))
				if (p.StartsWith("tag=")) tag = p.Substring(4);
		return Path.IsPathRooted(file) ? file : Path.Combine(Application.persistentDataPath, file);
	}
}

// The file format: a count, then per tag its name and its value's bytes.
static class ES2File
{
	public static Dictionary<string, byte[]> Read(string path)
	{
		var tags = new Dictionary<string, byte[]>();
		using (var r = new BinaryReader(File.OpenRead(path)))
			for (int n = r.ReadInt32(); n > 0; n--) tags[r.ReadString()] = r.ReadBytes(r.ReadInt32());
		return tags;
	}

	public static void Write(string path, Dictionary<string, byte[]> tags)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (var w = new BinaryWriter(File.Create(path)))
		{
			w.Write(tags.Count);
			foreach (var e in tags) { w.Write(e.Key); w.Write(e.Value.Length); w.Write(e.Value); }
		}
	}

	public static byte[] Encode(Type t, object v)
	{
		var m = new MemoryStream();
		using (var w = new BinaryWriter(m)) Put(w, t, v);
		return m.ToArray();
	}

	public static object Decode(Type t, byte[] bytes)
	{
		using (var r = new BinaryReader(new MemoryStream(bytes))) return Get(r, t);
	}

	/// <summary>
	/// This stub can save and load only the types listed here and Lists of them; any other type,
	/// such as an array, a Dictionary or a Quaternion, throws NotSupportedException, unlike Easy
	/// Save 2, which supports those types itself.
	/// </summary>
	static void Put(BinaryWriter w, Type t, object v)
	{
		if (t == typeof(string)) { w.Write(v != null); if (v != null) w.Write((string)v); }
		else if (t == typeof(int)) w.Write((int)v);
		else if (t == typeof(long)) w.Write((long)v);
		else if (t == typeof(float)) w.Write((float)v);
		else if (t == typeof(bool)) w.Write((bool)v);
		else if (t == typeof(DateTime)) w.Write(((DateTime)v).ToBinary());
		else if (t == typeof(byte[])) { w.Write(((byte[])v).Length); w.Write((byte[])v); }
		else if (t == typeof(Vector2)) { var a = (Vector2)v; w.Write(a.x); w.Write(a.y); }
		else if (t == typeof(Vector3)) { var a = (Vector3)v; w.Write(a.x); w.Write(a.y); w.Write(a.z); }
		else if (t == typeof(Color)) { var c = (Color)v; w.Write(c.r); w.Write(c.g); w.Write(c.b); w.Write(c.a); }
		else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
		{
			var list = (IList)v;
			w.Write(list.Count);
			foreach (var e in list) Put(w, t.GetGenericArguments()[0], e);
		}
		else throw new NotSupportedException("ES2: cannot save " + t);
	}

	static object Get(BinaryReader r, Type t)
	{
		if (t == typeof(string)) return r.ReadBoolean() ? r.ReadString() : null;
		if (t == typeof(int)) return r.ReadInt32();
		if (t == typeof(long)) return r.ReadInt64();
		if (t == typeof(float)) return r.ReadSingle();
		if (t == typeof(bool)) return r.ReadBoolean();
		if (t == typeof(DateTime)) return DateTime.FromBinary(r.ReadInt64());
		if (t == typeof(byte[])) return r.ReadBytes(r.ReadInt32());
		if (t == typeof(Vector2)) return new Vector2(r.ReadSingle(), r.ReadSingle());
		if (t == typeof(Vector3)) return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		if (t == typeof(Color)) return new Color(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
		{
			var list = (IList)Activator.CreateInstance(t);
			for (int n = r.ReadInt32(); n > 0; n--) list.Add(Get(r, t.GetGenericArguments()[0]));
			return list;
		}
		throw new NotSupportedException("ES2: cannot load " + t);
	}
}
