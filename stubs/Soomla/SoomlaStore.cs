// Stand-in for Soomla Store (in-app billing): a store with no market, so every purchase ends cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
	public abstract partial class SoomlaEntity
	{
		public string ID;
		/// <summary>
		/// Only the id is kept here; Soomla's entity also keeps the name and description.
		/// </summary>
		protected SoomlaEntity(string name, string description, string id) { ID = id; }
	}
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public abstract partial class VirtualItem : SoomlaEntity
	{
		protected VirtualItem(string name, string description, string itemId) : base(name, description, itemId) { }
		public string ItemId { get { return ID; } }
	}

	public partial class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public abstract partial class PurchasableVirtualItem : VirtualItem
	{
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { }
	}

	public abstract partial class VirtualGood { }

	public partial class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public partial class VirtualCategory
	{
		public VirtualCategory(string name, List<string> goodItemIds) { }
	}

	public abstract partial class PurchaseType { }

	public partial class PurchaseWithMarket : PurchaseType
	{
		public PurchaseWithMarket(string productId, double price) { }
	}

	public partial class MarketItem
	{
		public string ProductId;
		public string MarketPriceAndCurrency;
	}

	public static partial class StoreEvents
	{
		public delegate void Action();
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action OnBillingNotSupported = delegate { };
		public static System.Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
		public static System.Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static System.Action<string> OnUnexpectedErrorInStore = delegate { };
		public static System.Action<List<MarketItem>> OnMarketItemsRefreshFinished = delegate { };
	}

	public static partial class StoreInfo
	{
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
	}

	public static partial class SoomlaStore
	{
		/// <summary>
		/// Only the currency packs are read here; Soomla also registers the assets' currencies,
		/// goods and categories.
		/// </summary>
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>(storeAssets.GetCurrencyPacks());
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static partial class StoreInventory
	{
		/// Buys a currency pack through the market: there is none, so the purchase is cancelled.
		public static void BuyItem(string itemId)
		{
			VirtualCurrencyPack pack = StoreInfo.CurrencyPacks.Find(p => p.ItemId == itemId);
			// A plain Exception naming the type in its message, where Soomla throws
			// VirtualItemNotFoundException itself.
			if (pack == null) throw new Exception("VirtualItemNotFoundException: " + itemId);
			Debug.Log("Store: purchase of " + itemId + " cancelled (no billing)");
			StoreEvents.OnMarketPurchaseCancelled(pack);
		}
	}
}
