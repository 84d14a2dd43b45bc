/*
 * Connects the game to the Soomla store. Start registers handlers for store events and initialises
 * the store with StoreAsset; the static BuyItem and getPrice serve the rest of the game through
 * current. A purchase pauses the game with Time.timeScale 0, shows Cover and the native activity
 * indicator, then asks StoreInventory to buy. The success, cancel, unsupported-billing and error
 * handlers each undo that pause through stopIndicator and show a popup.
 */
using UnityEngine;
using System.Collections;
using Soomla;
using Soomla.Store;
using System.Collections.Generic;

public class InAppControl : MonoBehaviour {

	public static InAppControl current;
    public GameObject Cover;
    /// <summary>
    /// Filled from the market's refreshed item list; getPrice reads it before falling back to fixed
    /// prices.
    /// </summary>
    public List<ItemPriceInfo> priceInfos = new List<ItemPriceInfo>();

    // Use this for initialization
    private void Awake()
    {
        current = this;
    }
	void Start () {
	
        StoreEvents.OnSoomlaStoreInitialized += new StoreEvents.Action(onSoomlaStoreInitialized);
        StoreEvents.OnCurrencyBalanceChanged += new System.Action<VirtualCurrency, int, int>(onCurrencyBalanceChanged);
        StoreEvents.OnMarketPurchaseCancelled += new System.Action<PurchasableVirtualItem>(cancel);
        StoreEvents.OnBillingNotSupported += new StoreEvents.Action(purchaseCancel);
        StoreEvents.OnUnexpectedErrorInStore += new System.Action<string>(purchaseError);
        StoreEvents.OnMarketItemsRefreshFinished += new System.Action<List<MarketItem>>(GetItemsPrice);

        // Handlers are attached before this call, so events raised during initialisation reach
        // them.
        SoomlaStore.Initialize(new StoreAsset());

    }

    void GetItemsPrice(List<MarketItem> marketItems)
    {
        string result = string.Empty;
        for (int i = 0; i < marketItems.Count; i++)
        {
            MarketItem item  = marketItems[i];
            string itemPrice = item.MarketPriceAndCurrency;
            string itemId = item.ProductId;
            ItemPriceInfo priceInfo = new ItemPriceInfo { Price = itemPrice, ItemId = itemId };
            // Entries are appended, so after repeated refreshes getPrice returns the first
            // matching entry, which is the earliest one added.
            priceInfos.Add(priceInfo);

            // This per-item summary only feeds DevLog.Log2.
            result += itemId + " : " + itemPrice+"\n";
        }
        DevLog.Log2 = result;
    }

    public static string getPrice(string itemId) {

        for (int i = 0; i < current.priceInfos.Count; i++) {
            ItemPriceInfo priceInfo = current.priceInfos[i];
            if (priceInfo.ItemId == itemId) {
                return priceInfo.Price;
            }
        }

        // Fallback when the list has no entry for the id, such as before any refresh; an unknown
        // id returns an empty string. For example, FAIRY_STONE_TIER3_PRODUCT_ID before a refresh
        // returns "$ 9.99".
        string price = string.Empty;

        if(itemId == StoreAsset.FAIRY_STONE_TIER1_PRODUCT_ID)
        {
            price = "$ 0.99";
        }

        if (itemId == StoreAsset.FAIRY_STONE_TIER2_PRODUCT_ID)
        {
            price = "$ 4.99";
        }

        if (itemId == StoreAsset.FAIRY_STONE_TIER3_PRODUCT_ID)
        {
            price = "$ 9.99";
        }

        if (itemId == StoreAsset.FAIRY_STONE_TIER4_PRODUCT_ID)
        {
            price = "$ 24.99";
        }

        if (itemId == StoreAsset.FAIRY_STONE_TIER5_PRODUCT_ID)
        {
            price = "$ 99.99";
        }

        return price;
    }

    // Update is called once per frame
    void Update () {
	
	}

    void onSoomlaStoreInitialized() {

    }

    private void cancel(PurchasableVirtualItem pvi) {



        stopIndicator();
        PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.PurchaseCancel), LocalizedString.val(LocalizedString.TextKey.OK), null);
    }

    void purchaseError(string msg)
    {
        stopIndicator();
        PopUpControl.Show(LocalizedString.val(LocalizedString.TextKey.PurchaseFail), msg, LocalizedString.val(LocalizedString.TextKey.OK), null);
    }

    void purchaseCancel()
    {
        stopIndicator();
        PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.PurchaseCancel), LocalizedString.val(LocalizedString.TextKey.OK), null);
    }

    void stopIndicator()
    {
        Handheld.StopActivityIndicator();
        Cover.SetActive(false);
        // Undoes the pause set in Buy; every purchase outcome handler here calls this before
        // showing its popup.
        Time.timeScale = 1;
    }

    void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {

        DevLog.Log = "onCurrencyBalanceChanged : "+virtualCurrency.ID+" "+amountAdded+" balance : "+balance;
        Debug.Log("virtualCurrency.ItemId : "+virtualCurrency.ItemId);
        //Analytics
        BSAnalytics.Monetize(amountAdded);

        // Only the fairy stone credits ItemData, schedules the backup and, on Android, saves the
        // purchase record; any other currency just gets the success popup.
        if (virtualCurrency.ID == StoreAsset.FAIRY_STONE.ID) {
            //아이템 토근 매니저한테 더해줌

            ItemData.AddFairyStone(amountAdded);
            // Invoke delays the server backup by a second instead of running it inside the store
            // callback; stopIndicator restores the time scale in this same call.
            Invoke("backupData",1f);

            //게임센터 구매내역 등록
            if (Application.platform == RuntimePlatform.Android)
            {
                GameCenterControl.PurchaseSave();
            }
        }

        stopIndicator();
        PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.PurchaseSuccess), LocalizedString.val(LocalizedString.TextKey.OK), null);
    }

    void backupData()
    {
        BackupData.SavedataToBSServer();
    }

    public static void BuyItem(string itemId) {

		// Matches against the currency packs' item ids; an id that matches none starts no purchase
		// and shows nothing.
		foreach (VirtualCurrencyPack va in StoreInfo.CurrencyPacks) {

            DevLog.Log = itemId+" : "+va.ItemId;

            if (itemId == va.ItemId)
            {
                DevLog.Log = "Buy OK";
                // Buy is an instance coroutine and this method is static, so it is started on
                // current.
                current.StartCoroutine(current.Buy(va.ItemId));
                return;
            }
		}
	}

    IEnumerator Buy(string itemId)
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Cover.SetActive(true);
        Handheld.StartActivityIndicator();
        // Freezing scaled time pauses gameplay while the store is busy; stopIndicator sets it back
        // to 1.
        Time.timeScale = 0;

        // The store call comes after this yield, so it runs on a later resumption of the coroutine
        // rather than inside BuyItem.
        yield return new WaitForSeconds(0);

        // Exceptions from the store call are only logged here; the pause and Cover stay until a
        // store event calls stopIndicator.
        try
        {
            StoreInventory.BuyItem(itemId);
        }
        catch (System.Exception e)
        {
            DevLog.Log = "Purchase Error : " + e.Message;
        }
    }
}
