// A stand-in for the Soomla store (in-app billing), not the real library: it holds the catalogue
// and the balances in memory and answers every market (money) purchase unpaid. Only the members
// that src/Soomla/Store/Example calls, plus SoomlaStore.CompleteMarketPurchaseForTest and
// SoomlaStore.ResetForTest for tests (nothing in src/ or host/ calls them).
using System;
using System.Collections.Generic;

namespace Soomla
{
	public static class SoomlaUtils
	{
		public static void LogDebug(string tag, string message)
		{
			UnityEngine.Debug.Log(tag + ": " + message);
		}

		public static void LogError(string tag, string message)
		{
			// Writes as an ordinary Debug.Log message here, so the error is not marked as one;
			// Soomla's LogError logs through Debug.LogError.
			UnityEngine.Debug.Log(tag + ": " + message);
		}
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

	public abstract class VirtualItem
	{
		public string Name;
		public string Description;
		public string ItemId;

		protected VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public class PurchaseWithVirtualItem : PurchaseType
	{
		public string TargetItemId;
		public int Amount;

		public PurchaseWithVirtualItem(string targetItemId, int amount)
		{
			TargetItemId = targetItemId;
			Amount = amount;
		}
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>
	/// Empty in this stub; Soomla's VirtualCategory carries a name and the item ids of the goods in
	/// it.
	/// </summary>
	public class VirtualCategory { }

	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string itemId) : base("Virtual item was not found: " + itemId) { }
	}

	public static class StoreEvents
	{
		public static event Action OnSoomlaStoreInitialized;
		public static event Action<int> OnUnexpectedStoreError;	// never raised: the stand-in has no store errors
		public static event Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static event Action<PurchasableVirtualItem, string> OnItemPurchased;

		internal static void storeInitialized() { OnSoomlaStoreInitialized?.Invoke(); }
		internal static void goodBalanceChanged(VirtualGood good, int balance, int amountAdded) { OnGoodBalanceChanged?.Invoke(good, balance, amountAdded); }
		internal static void itemPurchased(PurchasableVirtualItem item, string payload) { OnItemPurchased?.Invoke(item, payload); }

		internal static void clear()
		{
			OnSoomlaStoreInitialized = null;
			OnUnexpectedStoreError = null;
			OnGoodBalanceChanged = null;
			OnItemPurchased = null;
		}
	}

	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies { get; } = new List<VirtualCurrency>();
		public static List<VirtualCurrencyPack> CurrencyPacks { get; } = new List<VirtualCurrencyPack>();
		public static List<VirtualGood> Goods { get; } = new List<VirtualGood>();

		internal static bool initialized;

		internal static VirtualItem find(string itemId)
		{
			VirtualItem item = (VirtualItem)Currencies.Find(c => c.ItemId == itemId)
				?? (VirtualItem)CurrencyPacks.Find(p => p.ItemId == itemId)
				?? Goods.Find(g => g.ItemId == itemId);
			if (item == null)
				throw new VirtualItemNotFoundException(itemId);
			return item;
		}

		internal static PurchasableVirtualItem findPurchasable(string itemId)
		{
			PurchasableVirtualItem item = find(itemId) as PurchasableVirtualItem;
			if (item == null)
				throw new VirtualItemNotFoundException(itemId);
			return item;
		}
	}

	public static class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		/// <summary>0 at start; an id not in the catalogue throws VirtualItemNotFoundException.</summary>
		public static int GetItemBalance(string itemId)
		{
			StoreInfo.find(itemId);
			return balances.TryGetValue(itemId, out int balance) ? balance : 0;
		}

		/// <summary>
		/// A market-priced item is never paid here: nothing changes and nothing is fired. An item
		/// priced in a virtual item is bought when that balance covers the price.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			if (!StoreInfo.initialized) {
				SoomlaUtils.LogError("SOOMLA StoreInventory", "store not initialized, cannot buy " + itemId);
				return;
			}
			PurchasableVirtualItem item = StoreInfo.findPurchasable(itemId);
			PurchaseWithVirtualItem price = item.PurchaseType as PurchaseWithVirtualItem;
			if (price == null) {
				SoomlaUtils.LogDebug("SOOMLA StoreInventory", "billing stand-in answers unpaid: " + itemId + " not bought");
				return;
			}
			if (GetItemBalance(price.TargetItemId) < price.Amount) {
				SoomlaUtils.LogDebug("SOOMLA StoreInventory", "not enough " + price.TargetItemId + " to buy " + itemId);
				return;
			}
			add(price.TargetItemId, -price.Amount);
			give(item);
		}

		internal static void give(PurchasableVirtualItem item)
		{
			VirtualCurrencyPack pack = item as VirtualCurrencyPack;
			if (pack != null)
				add(pack.CurrencyItemId, pack.CurrencyAmount);
			else
				add(item.ItemId, 1);
			StoreEvents.itemPurchased(item, "");
		}

		static void add(string itemId, int amount)
		{
			int balance = GetItemBalance(itemId) + amount;
			balances[itemId] = balance;
			VirtualGood good = StoreInfo.find(itemId) as VirtualGood;
			if (good != null)
				StoreEvents.goodBalanceChanged(good, balance, amount);
		}

		internal static void clear()
		{
			balances.Clear();
		}
	}

	public static class SoomlaStore
	{
		/// <summary>Takes the catalogue (balances are kept) and fires OnSoomlaStoreInitialized.</summary>
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.Currencies.Clear();
			StoreInfo.Currencies.AddRange(storeAssets.GetCurrencies());
			StoreInfo.CurrencyPacks.Clear();
			StoreInfo.CurrencyPacks.AddRange(storeAssets.GetCurrencyPacks());
			StoreInfo.Goods.Clear();
			StoreInfo.Goods.AddRange(storeAssets.GetGoods());
			StoreInfo.initialized = true;
			StoreEvents.storeInitialized();
		}

		/// <summary>
		/// Does nothing here; in Soomla it starts the in-app billing service in the background so
		/// purchases can begin quickly.
		/// </summary>
		public static void StartIabServiceInBg() { }

		/// <summary>
		/// For tests only: marks a market payment for the item as made, gives the item (a currency
		/// pack adds its amount to its currency) and fires OnItemPurchased.
		/// </summary>
		public static void CompleteMarketPurchaseForTest(string itemId)
		{
			StoreInventory.give(StoreInfo.findPurchasable(itemId));
		}

		/// <summary>For tests: clears the catalogue, the balances and the event handlers.</summary>
		public static void ResetForTest()
		{
			StoreInfo.Currencies.Clear();
			StoreInfo.CurrencyPacks.Clear();
			StoreInfo.Goods.Clear();
			StoreInfo.initialized = false;
			StoreInventory.clear();
			StoreEvents.clear();
		}
	}
}
