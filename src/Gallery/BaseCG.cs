/*
 * Holds one gallery CG: thumbnail, diff image names, direct-reference and single flags.
 */
namespace Gallery {
	using System.Collections.Generic;

	public class BaseCG
	{
		public string thumbnail;
		public List<string> diffList;
		public bool isDirectRef;
		public bool isSingle;
		public BaseCG() 
		{
			diffList = new List<string>();
		}
	}
}
