// Save-file library stand-in: the writer (replaces the file on Save) and the reader of one file's tagged values.
using System;
using System.Collections.Generic;

public class ES2Writer : IDisposable
{
	readonly string path;
	readonly Dictionary<string, byte[]> tags = new Dictionary<string, byte[]>();

	ES2Writer(string path) { this.path = path; }

	public static ES2Writer Create(string identifier)
	{
		string tag;
		return new ES2Writer(ES2.Parse(identifier, out tag));
	}

	public void Write<T>(T param, string tag) { tags[tag] = ES2File.Encode(typeof(T), param); }
	public void Write<T>(List<T> param, string tag) { tags[tag] = ES2File.Encode(typeof(List<T>), param); }
	public void Save() { ES2File.Write(path, tags); }
	// Holds no open file between calls.
	public void Dispose() { }
}

public class ES2Reader : IDisposable
{
	Dictionary<string, byte[]> tags;

	public static ES2Reader Create(string identifier)
	{
		string tag;
		return new ES2Reader { tags = ES2File.Read(ES2.Parse(identifier, out tag)) };
	}

	public T Read<T>(string tag) { return (T)ES2File.Decode(typeof(T), Get(tag)); }
	public List<T> ReadList<T>(string tag) { return (List<T>)ES2File.Decode(typeof(List<T>), Get(tag)); }
	// Holds no open file after Create.
	public void Dispose() { }

	byte[] Get(string tag)
	{
		byte[] b;
		if (!tags.TryGetValue(tag, out b)) throw new KeyNotFoundException("ES2: no tag '" + tag + "'");
		return b;
	}
}
