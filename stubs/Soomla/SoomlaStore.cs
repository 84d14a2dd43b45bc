// Stand-in for Soomla Store (in-app billing): a store with no market, so every purchase ends cancelled unless a test pays for it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
	public abstract partial class SoomlaEntity
	{
		public string Name;
		public string Description;
		public string ID;
		protected SoomlaEntity(string name, string description, string id) { Name = name; Description = description; ID = id; }
	}
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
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
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public abstract partial class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public partial class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
	}

	public partial class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;
		public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
	}

	public abstract partial class PurchaseType { }

	public partial class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem(productId, price); }
	}

	public partial class MarketItem
	{
		public string ProductId;
		public double Price;
		public string MarketPriceAndCurrency;
		public MarketItem(string productId, double price) { ProductId = productId; Price = price; }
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
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
	}

	/// The billing stand-in's only switch. Nothing in the game or host sets it: only a test's own call may make a purchase pay.
	public static partial class StoreStandIn
	{
		public static bool PayNextPurchase;
	}

	public static partial class SoomlaStore
	{
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.Currencies = new List<VirtualCurrency>(storeAssets.GetCurrencies());
			StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>(storeAssets.GetCurrencyPacks());
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static partial class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		/// Buys a currency pack through the market: cancelled, unless a test set StoreStandIn.PayNextPurchase.
		public static void BuyItem(string itemId)
		{
			VirtualCurrencyPack pack = StoreInfo.CurrencyPacks.Find(p => p.ItemId == itemId);
			if (pack == null) throw new Exception("VirtualItemNotFoundException: " + itemId);
			if (!StoreStandIn.PayNextPurchase)
			{
				Debug.Log("Store: purchase of " + itemId + " cancelled (no billing)");
				StoreEvents.OnMarketPurchaseCancelled(pack);
				return;
			}
			StoreStandIn.PayNextPurchase = false;
			VirtualCurrency currency = StoreInfo.Currencies.Find(c => c.ItemId == pack.CurrencyItemId);
			int balance;
			balances.TryGetValue(pack.CurrencyItemId, out balance);
			balances[pack.CurrencyItemId] = balance += pack.CurrencyAmount;
			StoreEvents.OnCurrencyBalanceChanged(currency, balance, pack.CurrencyAmount);
		}
	}
}
