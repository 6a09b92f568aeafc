/*
 * Holds one shared, lazily created list of Special entries. Each assignment of the list also
 * records the local time, read back through LastFetchDate.
 */
using System;
using System.Collections.Generic;
using LanmeTia.Json;

namespace Gallery
{
	public class SPContentsContainer
	{
		private static SPContentsContainer _instance;
		private List<Special> specialDataList;
		private DateTime lastFetchDate;
		public static SPContentsContainer Instance
		{
			            get
			            {
				                if (_instance == null)
				                {
					                    // not thread safe, but unity is not a multhreaded environment, so passable
					                    _instance = new SPContentsContainer();
				                }
				                
				                return _instance;
			            }
		}
		
		public List<Special> SpecialDataList
		{
			            get
			            {
				                return this.specialDataList;
			            }
			            
			            set
			            {
				                // This is stamped on every assignment, including null. It stays at
				                // default(DateTime) until the first set.
				                this.lastFetchDate = DateTime.Now;
				                this.specialDataList = value;
			            }
		}

		public DateTime LastFetchDate {
			get {
				return this.lastFetchDate;
			}
		}
	}
}
