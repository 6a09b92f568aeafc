/*
 * Plain field classes that JsonMapper fills from the server's JSON answers by matching field
 * names, so the snake_case names must equal the keys sent.
 */
using System.Collections.Generic;

namespace LanmeTia.Json
{
	/// <summary>Fields of every API answer; presents ride on any of them.</summary>
	public class DataDefault
	{
		public bool result;
		public string error;
		public Present[] present;
		public long unixtime;
	}

	public class DataStart : DataDefault
	{
		public bool safe_mode;
		public string news;
		public int progress_limit;
	}

	public class DataSpecial : DataDefault
	{
		public Special[] special;
	}

	public class DataPurchase : DataDefault
	{
		/// <summary>
		/// Items arrive as a list, unlike the arrays of the other answers.
		/// </summary>
		public List<PurchaseItem> items;
	}

	public class Present
	{
		public int id;
		public string body;
		public int point;
	}

	public class Special
	{
		public string name;
		public string icon;
		public string link;
	}

	public class PurchaseItem
	{
		public string product_id;
		public string item_type;
		public string body;
		public int discount;
	}
}
