/*
 * Holds the general save state. The read log is converted to and from strings through Scenario's
 * ToString and FromString, one string per scenario.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace SaveStructure
{
	public class GeneralSave
	{
		public string user_id;
		public int life;
		public DateTime previous_lifegain;
		
		public List<Scenario> readlog;
		public List<int> savefiles;
		
		public bool spcgUnlocked;
		public bool hasPassport;

		public List<string> ToStringListReadLog ()
		{
			if ( readlog.Count == 0) {
				return new List<string> ();
			}
			return readlog.Select(x => x.ToString()).ToList();
		}

		public void FromStringListReadLog(List<string> list)
		{
			if ( readlog == null )
			{
				readlog = new List<Scenario> ();
			}
			// The incoming list replaces the read log entirely, whatever it held before.
			readlog = list.Select(x => Scenario.FromString (x)).ToList();
		}

	}
}
