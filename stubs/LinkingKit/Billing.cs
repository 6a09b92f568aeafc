// Billing-service stand-in: no store here, so every purchase and restore ends unpaid (State FAILURE).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LinkingKit
{
	public enum BillingType { CONSUMABLE, PERSISTENT }

	public enum ResultState { SUCCESS, FAILURE }

	public class Catalog
	{
		public class Item
		{
			public Item(string productId, BillingType type) { ProductId = productId; }

			public string ProductId { get; private set; }
		}

		public List<Item> Items { get; set; } = new List<Item>();
	}

	public class Result
	{
		public ResultState State { get; set; }
		public LanmeTia.Billing.Item Item { get; set; }
		public string Token { get; set; }
		public string Signature { get; set; }
		public string Reason { get; set; }
	}
}

namespace LanmeTia.Billing
{
	public class Item
	{
		public string Id { get; set; }
		// The store's price text; this stand-in has no store to ask.
		public string Price { get; set; }
	}

	public class LanmeTiaBilling : MonoBehaviour
	{
		static LanmeTiaBilling instance;

		public static LanmeTiaBilling Instance
		{
			get
			{
				if (instance == null) instance = new GameObject("LanmeTiaBilling").AddComponent<LanmeTiaBilling>();
				return instance;
			}
		}

		public IEnumerable<Item> AvailableItems { get; private set; }

		public void Init(LinkingKit.Catalog catalog)
		{
			AvailableItems = catalog.Items.Select(i => new Item { Id = i.ProductId }).ToList();
		}

		public void RequestPurchase(Item item, Action<LinkingKit.Result> onResult) { onResult(Answer(item)); }

		// Nothing was ever bought here, so there is nothing to restore.
		public void Restore(Action<LinkingKit.Result> onResult) { onResult(Answer(new Item { Id = string.Empty })); }

		static LinkingKit.Result Answer(Item item)
		{
			return new LinkingKit.Result { State = LinkingKit.ResultState.FAILURE, Item = item, Reason = "Purchases are not available." };
		}
	}
}
