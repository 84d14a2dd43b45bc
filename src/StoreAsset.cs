using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// Soomla asset set: one virtual currency, fairy stone, sold in five market packs.
/// </summary>
public class StoreAsset : IStoreAssets {

    public const string FAIRY_STONE_ITEM_ID = "fairy_stone";

    /// <summary>
    /// These product ids are compared in BuyItem and getPrice and must match the market listings
    /// exactly. Tier 1 has no numeric suffix.
    /// </summary>
    public const string FAIRY_STONE_TIER1_PRODUCT_ID = "fairystone_tier";
    public const string FAIRY_STONE_TIER2_PRODUCT_ID = "fairystone_tier2";
    public const string FAIRY_STONE_TIER3_PRODUCT_ID = "fairystone_tier3";
    public const string FAIRY_STONE_TIER4_PRODUCT_ID = "fairystone_tier4";
    public const string FAIRY_STONE_TIER5_PRODUCT_ID = "fairystone_tier5";

    /// <summary>
    /// onCurrencyBalanceChanged compares against this ID to decide whether stones are granted.
    /// </summary>
    public static VirtualCurrency FAIRY_STONE = new VirtualCurrency(
        FAIRY_STONE_ITEM_ID, "", FAIRY_STONE_ITEM_ID
        );

    /// <summary>
    /// The market price here is a number, and getPrice's fallback text mirrors it: 0.99 becomes "$
    /// 0.99". Change both together.
    /// </summary>
    public static VirtualCurrencyPack FAIRY_STONE_TIER1 = new VirtualCurrencyPack(
        "80 Fairy Stone", "",                   // name and description
        FAIRY_STONE_TIER1_PRODUCT_ID,           // id
        UpgradeData.FairyStonChargeAmount1,                // number of goods given
        FAIRY_STONE_ITEM_ID,                      // the good's id
        new PurchaseWithMarket(FAIRY_STONE_TIER1_PRODUCT_ID, 0.99)       // the way this pack is purchased
    );

    public static VirtualCurrencyPack FAIRY_STONE_TIER2 = new VirtualCurrencyPack(
        "80 Fairy Stone", "",                   // name and description
        FAIRY_STONE_TIER2_PRODUCT_ID,           // id
        UpgradeData.FairyStonChargeAmount2,                // number of goods given
        FAIRY_STONE_ITEM_ID,                      // the good's id
        new PurchaseWithMarket(FAIRY_STONE_TIER2_PRODUCT_ID, 4.99)       // the way this pack is purchased
    );

    public static VirtualCurrencyPack FAIRY_STONE_TIER3 = new VirtualCurrencyPack(
        "80 Fairy Stone", "",                   // name and description
        FAIRY_STONE_TIER3_PRODUCT_ID,           // id
        UpgradeData.FairyStonChargeAmount3,                // number of goods given
        FAIRY_STONE_ITEM_ID,                      // the good's id
        new PurchaseWithMarket(FAIRY_STONE_TIER3_PRODUCT_ID, 9.99)       // the way this pack is purchased
    );

    public static VirtualCurrencyPack FAIRY_STONE_TIER4 = new VirtualCurrencyPack(
        "80 Fairy Stone", "",                   // name and description
        FAIRY_STONE_TIER4_PRODUCT_ID,           // id
        UpgradeData.FairyStonChargeAmount4,                // number of goods given
        FAIRY_STONE_ITEM_ID,                      // the good's id
        new PurchaseWithMarket(FAIRY_STONE_TIER4_PRODUCT_ID, 24.99)       // the way this pack is purchased
    );

    public static VirtualCurrencyPack FAIRY_STONE_TIER5 = new VirtualCurrencyPack(
        "80 Fairy Stone", "",                   // name and description
        FAIRY_STONE_TIER5_PRODUCT_ID,           // id
        UpgradeData.FairyStonChargeAmount5,                // number of goods given
        FAIRY_STONE_ITEM_ID,                      // the good's id
        new PurchaseWithMarket(FAIRY_STONE_TIER5_PRODUCT_ID, 99.99)       // the way this pack is purchased
    );

    /** Virtual Categories **/
    public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
            "General", new List<string>(new string[] {  })
    );

    /// <summary>
    /// Raise this number whenever currencies or packs change, so Soomla reloads the asset set.
    /// </summary>
    public int GetVersion() {
        return 5;
    }

    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[]{FAIRY_STONE};
    }

    public VirtualGood[] GetGoods() {
        return new VirtualGood[]{};
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        // Only packs returned here can be found by BuyItem, which searches
        // StoreInfo.CurrencyPacks.
        return new VirtualCurrencyPack[]{FAIRY_STONE_TIER1, FAIRY_STONE_TIER2, FAIRY_STONE_TIER3, FAIRY_STONE_TIER4, FAIRY_STONE_TIER5};
    }

    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[]{};
    }

}
