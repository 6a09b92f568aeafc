using System.Collections.Generic;
using System.IO;

namespace Helper
{
	/// <summary>
	/// File helpers for the download cache.
	/// </summary>
	public static class FileUtils
	{
		public static bool Exists(string path)
		{
			return File.Exists(path);
		}

		public static byte[] Load(string path)
		{
			return File.ReadAllBytes(path);
		}

		public static void Save(string path, byte[] bytes)
		{
			MkPath(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, bytes);
		}

		public static void Delete(string path)
		{
			File.Delete(path);
		}

		public static void MkPath(string dir)
		{
			Directory.CreateDirectory(dir);
		}

		public static long Size(string path)
		{
			return new FileInfo(path).Length;
		}

		/// <summary>
		/// Every file under the folder, none if it does not exist yet.
		/// </summary>
		public static IEnumerable<string> List(string dir)
		{
			return Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories) : new string[0];
		}
	}
}
