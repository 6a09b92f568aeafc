// Engine stand-in: PNG writer (8-bit RGBA) and reader (8-bit and palette/grey 1-4 bit, non-interlaced) for Texture2D.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	static class Png
	{
		static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
		static readonly uint[] CrcTable = new uint[256];

		static Png()
		{
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				CrcTable[n] = c;
			}
		}

		static uint Crc(byte[] buf, int start, int count)
		{
			uint c = 0xFFFFFFFF;
			for (int i = start; i < start + count; i++)
				c = CrcTable[(c ^ buf[i]) & 0xFF] ^ (c >> 8);
			return c ^ 0xFFFFFFFF;
		}

		static int BE(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		static void WriteBE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }

		static void Chunk(Stream s, string type, byte[] body)
		{
			var buf = new byte[body.Length + 4];
			Encoding.ASCII.GetBytes(type, 0, 4, buf, 0);
			body.CopyTo(buf, 4);
			WriteBE(s, (uint)body.Length);
			s.Write(buf, 0, buf.Length);
			WriteBE(s, Crc(buf, 0, buf.Length));
		}

		// rgba rows run bottom-up, PNG rows top-down.
		public static byte[] Encode(int w, int h, byte[] rgba)
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = h - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(rgba, y * w * 4, w * 4);
				}
			var head = new MemoryStream();
			WriteBE(head, (uint)w);
			WriteBE(head, (uint)h);
			head.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			var png = new MemoryStream();
			png.Write(Signature, 0, 8);
			Chunk(png, "IHDR", head.ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		// Returns bottom-up RGBA bytes, or null when the data is no PNG this reader handles.
		public static byte[] Decode(byte[] png, out int w, out int h)
		{
			w = h = 0;
			if (png.Length < 33 || !png.AsSpan(0, 8).SequenceEqual(Signature))
				return null;
			int depth = 0, type = 0;
			byte[] palette = null, trns = null;
			var idat = new MemoryStream();
			try
			{
				for (int p = 8; p + 12 <= png.Length;)
				{
					int len = BE(png, p);
					string kind = Encoding.ASCII.GetString(png, p + 4, 4);
					if (len < 0 || p + 12 + len > png.Length || (uint)BE(png, p + 8 + len) != Crc(png, p + 4, len + 4))
						return null;
					int d = p + 8;
					if (kind == "IHDR")
					{
						w = BE(png, d); h = BE(png, d + 4); depth = png[d + 8]; type = png[d + 9];
						if (png[d + 12] != 0 || w <= 0 || h <= 0)
							return null;
					}
					else if (kind == "PLTE") palette = png.AsSpan(d, len).ToArray();
					else if (kind == "tRNS") trns = png.AsSpan(d, len).ToArray();
					else if (kind == "IDAT") idat.Write(png, d, len);
					else if (kind == "IEND") break;
					p += 12 + len;
				}
				int channels = type == 0 || type == 3 ? 1 : type == 2 ? 3 : type == 4 ? 2 : type == 6 ? 4 : 0;
				bool ok = depth == 8 ? channels > 0 : channels == 1 && (depth == 1 || depth == 2 || depth == 4);
				if (!ok || (type == 3 && palette == null))
					return null;
				int bpp = Math.Max(1, channels * depth / 8), stride = (w * channels * depth + 7) / 8;
				var pixels = new byte[h * stride];
				idat.Position = 0;
				using (var z = new ZLibStream(idat, CompressionMode.Decompress))
				{
					var prev = new byte[stride];
					var row = new byte[stride];
					for (int y = 0; y < h; y++)
					{
						int filter = z.ReadByte();
						z.ReadExactly(row, 0, stride);
						Unfilter(filter, row, prev, bpp);
						row.CopyTo(pixels, y * stride);
						var t = prev; prev = row; row = t;
					}
				}
				var rgba = new byte[w * h * 4];
				int max = (1 << depth) - 1;
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
					{
						int s = y * stride, o = ((h - 1 - y) * w + x) * 4;
						int v = depth == 8 ? pixels[s + x * channels] : pixels[s + x * depth / 8] >> (8 - depth - x * depth % 8) & max;
						byte r, g, b, a = 255;
						if (type == 3)
						{
							if (v * 3 + 2 >= palette.Length)
								return null;
							r = palette[v * 3]; g = palette[v * 3 + 1]; b = palette[v * 3 + 2];
							if (trns != null && v < trns.Length) a = trns[v];
						}
						else if (channels <= 2)
						{
							r = g = b = (byte)(v * 255 / max);
							if (channels == 2) a = pixels[s + x * 2 + 1];
							else if (trns != null && trns.Length >= 2 && (trns[0] << 8 | trns[1]) == v) a = 0;
						}
						else
						{
							int i = s + x * channels;
							r = pixels[i]; g = pixels[i + 1]; b = pixels[i + 2];
							if (channels == 4) a = pixels[i + 3];
							else if (trns != null && trns.Length >= 6 && trns[1] == r && trns[3] == g && trns[5] == b) a = 0;
						}
						rgba[o] = r; rgba[o + 1] = g; rgba[o + 2] = b; rgba[o + 3] = a;
					}
				return rgba;
			}
			catch (Exception e) when (e is InvalidDataException || e is EndOfStreamException)
			{
				return null;
			}
		}

		static void Unfilter(int filter, byte[] row, byte[] prev, int bpp)
		{
			for (int i = 0; i < row.Length; i++)
			{
				int a = i >= bpp ? row[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
				switch (filter)
				{
				case 0: break;
				case 1: row[i] += (byte)a; break;
				case 2: row[i] += (byte)b; break;
				case 3: row[i] += (byte)((a + b) / 2); break;
				case 4:
					int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
					row[i] += (byte)(pa <= pb && pa <= pc ? a : pb <= pc ? b : c);
					break;
				default: throw new InvalidDataException("bad PNG filter " + filter);
				}
			}
		}
	}
}
