/*
 * Runs one row of the sell screen for a single item type: it shows the owned count and the total
 * price and sells the shown number on request. Setting fills the row and reads the lock state, and
 * SettingItemValue works out the unit price. Holding the up or down buttons changes sell_count and
 * reports each change in value to SellItemControl. Selling adds gold through SellItemControl and
 * removes the sold items. While the row is enabled, ItemData.ItemAdded refreshes the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellItemCell : MonoBehaviour {

    public Text ItemCount, ItemPrice;
    public ItemData.ItemSort itemSort;
    public Image ItemImage;
    int item_count;
    long item_price;
    /// <summary>
    /// Number of owned items held back from sale. tempCount = item_count - sell_count is the number
    /// shown, priced and sold.
    /// </summary>
    int sell_count;
    int tempCount;
    string item_name;
    public SellItemControl sellItemControl;
    /// <summary>
    /// Lock flag; SellBtnClicked skips a locked row.
    /// </summary>
    bool _Rocked;
    public Image BtnImage, RockUp, RockDown;
    public Color RockedColor;
    public Color UnrockedColor;
    public Animator RockAnim;
    bool Rocked
    {
        get
        {
            return _Rocked;
        }
        set
        {
            _Rocked = value;
            // The animator triggers and colours change only while the object is active in the
            // hierarchy, but the flag is stored either way. When locked, the button takes
            // UnrockedColor and the lock parts take RockedColor.
            if (this.gameObject.activeInHierarchy) {
                if (_Rocked)
                {
                    RockAnim.SetTrigger("Rock");   
                    BtnImage.color = UnrockedColor;
                    RockUp.color = RockedColor;
                    RockDown.color = RockedColor;
                }
                else
                {
                    RockAnim.SetTrigger("Unrock");
                    BtnImage.color = RockedColor;
                    RockUp.color = UnrockedColor;
                    RockDown.color = UnrockedColor;
                }
            }
        }
    }
    void Awake()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void RockBtnClicked()
    {
        // Flips the lock and stores it in ItemData under the item's enum name.
        Rocked = !Rocked;
        ItemData.SetRocked(itemSort.ToString(), Rocked);
    }

    public void Setting(ItemData.ItemSort sort, Sprite image)
    {
        ItemImage.sprite = image;
        itemSort =sort;
        item_name = itemSort.ToString();
        Rocked = ItemData.Rocked(itemSort.ToString());
        SettingItemValue();
    }

    /// <summary>
    /// Unit price is the base price, times DealRate above deal level 1, times the pet factor when
    /// the pig pet is equipped, times 1 + accessory percent / 100. Example: base 100, DealRate 1.5,
    /// pet factor 1.2 and accessory 10 give 100, 150, 180, 198, with each step truncated to long.
    /// tempCount is reset to the full count.
    /// </summary>
    void SettingItemValue()
    {
        item_count = ItemData.Instance.getOwnedItemCount(item_name);
        item_price = ItemData.Instance.getItemPrice(item_name);

        int dealLv = GameData.currentDealLv;
        if (dealLv > 1)
        {
            item_price = (long)(item_price * GameData.DealRate);
        }

		if(PetData.CheckEquipedPet(PetData.PetSort.Pig))
		{
			item_price = (long)(item_price * PetData.AcualPetEffectPercent(PetData.PetSort.Pig));
		}

        int itemCostRate = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.itemCostIncrease);
        item_price = (long)(item_price * (1 + (itemCostRate * 0.01f)));

        ItemCount.text = "X " + string.Format("{0:#,##0}", item_count);
        tempCount = item_count;
        ItemPrice.text = string.Format("{0:#,##0}",  item_price * item_count);
    }

    public void UpBtnHold()
    {
        // Holding starts repeating UpBtn after 0.3 s, then every 0.05 s, until UpBtnUp cancels it;
        // these delays run on scaled time.
        InvokeRepeating("UpBtn", 0.3f, 0.05f);
    }

    public void UpBtnUp()
    {
        CancelInvoke("UpBtn");
    }

    public void UpBtn()
    {
        sell_count ++;
        // Clamps at item_count and reports only a real change, so the running sell amount moves by
        // one unit price per step. Example: with 5 owned, two presses show X 3 and a price of 3
        // times the unit price.
        if (sell_count > item_count)
        {
            sell_count = item_count;
        }
        else
        {
            UpdateSellItemPrice(item_price);
        }
        tempCount = item_count - sell_count;
        ItemPrice.text = string.Format("{0:#,##0}", item_price* tempCount);
        ItemCount.text = "X " + string.Format("{0:#,##0}", tempCount);
    }

    public void DownBtnHold()
    {
        InvokeRepeating("DownBtn", 0.3f, 0.05f);
    }

    public void DownBtnUp()
    {
        Debug.Log("Down Btn Up");
        CancelInvoke("DownBtn");
    }

    public void DownBtn()
    {
        // Mirror of UpBtn: clamped at zero, and each real step reports minus the unit price.
        sell_count --;
        if (sell_count < 0)
        {
            sell_count = 0;
        }
        else
        {
            UpdateSellItemPrice(-item_price);
        }
        tempCount = item_count - sell_count;
        ItemPrice.text = string.Format("{0:#,##0}", item_price*tempCount);
        ItemCount.text = "X " + string.Format("{0:#,##0}", tempCount);
    }

    void UpdateSellItemPrice(long amount)
    {
        sellItemControl.UpdateSellAmount(amount);
    }

    public void SellBtnClicked()
    {
        // Sells the tempCount items shown at the current unit price; SellOnceItem replaces any
        // running amount with this total.
        if (tempCount > 0 && !Rocked)
        {
            sellItemControl.SellOnceItem(item_price * tempCount);
            itemSelling();
        }
    }

    public void itemSelling()
    {
        // The sold items are removed by adding a negative count, then the row is recomputed with
        // nothing held back.
        int amount = -tempCount;
        sell_count = 0;
        ItemData.Instance.addItem(amount, itemSort.ToString());
        SettingItemValue();
    }


    void OnEnable()
    {
        ItemData.ItemAdded += UpdateItemCount;
    }

    void OnDisable()
    {
        ItemData.ItemAdded -= UpdateItemCount;
    }

    public void UpdateItemCount(string name)
    {
        string myName = itemSort.ToString();
        // Reacts only to this row's item name and keeps sell_count, so the held-back number
        // survives the change.
        if (myName == name)
        {
            item_count = ItemData.Instance.getOwnedItemCount(myName);
            tempCount = item_count - sell_count;
            ItemCount.text = "X " + string.Format("{0:#,##0}", tempCount);
            ItemPrice.text = string.Format("{0:#,##0}", item_price * tempCount);
        }
    }
}
