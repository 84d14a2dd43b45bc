/*
 * Shows a notice object while the owned items cover either the next equipment upgrade or the next
 * deal upgrade. On enable it builds both requirement lists from the parsed upgrade tables. It then
 * subscribes so that lists sent by EquipUpgradeCell replace them and every ItemData.ItemAdded
 * event rechecks them. When an AccessoryManager exists, each required amount is cut by the
 * matching accessory percentage. Start also gives the two configured colours to every child
 * SegmentItem and applies each toggle's current state.
 */
using UnityEngine;
using System.Collections.Generic;

public class SegmentControl : MonoBehaviour {

    SegmentItem[] items;
    public Color Selected, UnSelected;
    /// <summary>
    /// Set in Awake to the latest instance and used as a shared static handle.
    /// </summary>
    public static SegmentControl current;
    public GameObject newDealEnable;
    public EquipUpgradeCell equipCell, dealCell;
    /// <summary>
    /// Items and amounts needed for the next level. A list can become null, because the Get methods
    /// store whatever list they receive.
    /// </summary>
    List<UpgradeNeedItem> equipNeedItems = new List<UpgradeNeedItem>();
    List<UpgradeNeedItem> dealNeedItems = new List<UpgradeNeedItem>();
    void Awake()
    {
        current = this;
    }

    void OnEnable()
    {
        // Passing null makes both lists rebuild from the tables before the first check, before any
        // cell has sent its lists.
        GetEquipItem(null);
        GetDealItem(null);
        CheckAmount(string.Empty);
        EquipUpgradeCell.dealItemsReady += GetDealItem;
        EquipUpgradeCell.equipItemsReady += GetEquipItem;
        ItemData.ItemAdded += CheckAmount;
    }

    void OnDisable()
    {
        EquipUpgradeCell.dealItemsReady -= GetDealItem;
        EquipUpgradeCell.equipItemsReady -= GetEquipItem;
        ItemData.ItemAdded -= CheckAmount;
    }

    /// <summary>
    /// A non-null list from EquipUpgradeCell is used as it is, and null rebuilds the list from the
    /// table. No recheck runs here, so the notice changes only at the next CheckAmount.
    /// </summary>
    void GetEquipItem(List<UpgradeNeedItem> items)
    {
        this.equipNeedItems = items;
        if (equipNeedItems == null)
        {
            FindEquipUpgradeData();
        }
    }

    void GetDealItem(List<UpgradeNeedItem> items)
    {
        this.dealNeedItems = items;
        if (dealNeedItems == null)
        {
            FindDealUpgradeData();
        }
    }

    /// <summary>
    /// The itemName argument is ignored, so any item change triggers a full recheck. A side counts
    /// only while it is below its maximum level, and the notice shows if either side is affordable.
    /// </summary>
    public void CheckAmount(string itemName)
    {
        bool isEquipEnough = false;
        if ((int)EquipData.Instance.getCurrentEquip() < UpgradeData.MaxEquipLv)
        {
            isEquipEnough = CheckItemAmount(equipNeedItems);
        }
        bool isDealEnough = false;
        if (GameData.currentDealLv < UpgradeData.MaxDealLv)
        {
            isDealEnough = CheckItemAmount(dealNeedItems);
        }

        if (isEquipEnough || isDealEnough)
        {
            newDealEnable.SetActive(true);
        }
        else
        {
            newDealEnable.SetActive(false);
        }
    }

    void FindEquipUpgradeData()
    {
        // The row for the next level is equipLv.
        var upgradeDataArray = CSVParser.EquipUpgradeData;
        if (equipNeedItems == null)
            equipNeedItems = new List<UpgradeNeedItem>();

        // The enum value of the current equipment is used as the level number.
        int equipLv = (int)EquipData.Instance.getCurrentEquip();
        if (upgradeDataArray is SimpleJSON.JSONArray)
        {
            var thisData = upgradeDataArray[equipLv];
            if (thisData is SimpleJSON.JSONArray)
            {
                if (equipNeedItems.Count > 0)
                {
                    equipNeedItems.Clear();
                }
                for (int i = 0; i < thisData.Count; i++)
                {
                    var itemData = thisData[i];
                    string itemName = itemData["key"].Value;
                    // Each row entry is an object whose key names an ItemSort member and whose
                    // value is the required count.
                    ItemData.ItemSort itemType = ItemData.ParseEnum<ItemData.ItemSort>(itemName);
                    int amount = itemData["value"].AsInt;
                    if (AccessoryManager.current != null)
                    {
                        int reduceRate = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.reduceEquipUpgrade);
                        // Example: a reduction of 25 gives percent 0.75, so a need of 10 becomes 7
                        // after truncation; a reduction of 100 gives 0, which any owned count
                        // meets.
                        float percent = 1 - ((float)reduceRate * 0.01f);
                        amount = (int)(amount * percent);
                    }
                    UpgradeNeedItem detailItem = new UpgradeNeedItem();
                    detailItem.itemType = itemType;
                    detailItem.amount = amount;
                    equipNeedItems.Add(detailItem);
                }
            }
            else
            {
                Debug.LogWarning("EquipData Must Array");
            }
        }
        else
        {
            Debug.LogWarning("EquipData Must Array");
        }
    }

    void FindDealUpgradeData()
    {
        int maxLV = UpgradeData.MaxDealLv;
        int currentLv = GameData.currentDealLv;
        if (dealNeedItems == null)
            dealNeedItems = new List<UpgradeNeedItem>();
        // At the maximum level the list is left empty.
        if (currentLv < maxLV)
        {
            // The deal table is indexed from currentLv - 1, unlike the equip table, which uses
            // level.
            int index = currentLv - 1;
            var upgradeDataArray = CSVParser.DealUpgradeData;
            if (upgradeDataArray is SimpleJSON.JSONArray)
            {
                var thisData = upgradeDataArray[index];
                if (thisData is SimpleJSON.JSONArray)
                {
                    if (dealNeedItems.Count > 0)
                    {
                        dealNeedItems.Clear();
                    }

                    for (int i = 0; i < thisData.Count; i++)
                    {
                        var itemData = thisData[i];
                        string itemName = itemData["key"].Value;
                        ItemData.ItemSort itemType = ItemData.ParseEnum<ItemData.ItemSort>(itemName);
                        int amount = itemData["value"].AsInt;
                        if (AccessoryManager.current != null)
                        {
                            int reduceRate = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.reduceDealUpgrade);
                            float percent = 1 - ((float)reduceRate * 0.01f);
                            amount = (int)(amount * percent);
                        }
                        UpgradeNeedItem detailItem = new UpgradeNeedItem();
                        detailItem.itemType = itemType;
                        detailItem.amount = amount;
                        dealNeedItems.Add(detailItem);
                    }
                }
                else
                {
                    Debug.LogWarning("DealData Must Array");
                }
            }
            else
            {
                Debug.LogWarning("DealData Must Array");
            }
        }
    }

    /// <summary>
    /// Returns true only if the list has entries and every required amount is within the owned
    /// count; the first shortfall stops the loop. An empty list returns false, so a level with no
    /// requirements never shows the notice.
    /// </summary>
    bool CheckItemAmount(List<UpgradeNeedItem> items)
    {
        bool result = false;

        if (items.Count > 0)
        {
            for (int i = 0; i < items.Count; i++)
            {
                var data = items[i];
                ItemData.ItemSort itemType = data.itemType;
                int amount = data.amount;
                int ownedAmount = ItemData.Instance.getOwnedItemCount(itemType.ToString());
                if (amount > ownedAmount)
                {
                    result = false;
                    break;
                }

                result = true;
            }
        }

        return result;
    }

    void Start()
    {
        // Children are collected once, so SegmentItems added later get no colours.
        items = this.gameObject.GetComponentsInChildren<SegmentItem>();
        foreach (SegmentItem item in items)
        {
            item.Selected = this.Selected;
            item.UnSelected = this.UnSelected;
            // Applies each toggle's state at start so that sprites and colours match it.
            item.ChangeStatus(item.toggle.isOn);
        }
    }

    void Update()
    {

    }
}
