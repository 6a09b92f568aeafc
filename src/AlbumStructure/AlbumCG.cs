/*
 * Holds an album CG entry as an integer id and a list of image names, and converts it to and from
 * one text line of the form "id name,name,...".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlbumStructure
{
	[Serializable]
	public class AlbumCG
	{
		public int id;
		public List<string> images;

		public AlbumCG()
		{
			this.images = new List<string>();
		}

		public override string ToString() {
			string str = string.Join(",", this.images.ToArray());
			return this.id.ToString() + " " + str;
		}
		public static AlbumCG FromString(string str)
		{
			AlbumCG cg = new AlbumCG();
			string[] parts = str.Split(' ');

			cg.id = int.Parse(parts[0]);
			cg.images = parts[1].Split(',').ToList();
			return cg;
		}
	}
}
