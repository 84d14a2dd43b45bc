/*
 * Runs the sell screen: it finds the SellItemCell rows under cellPanel, binds each row to an item
 * type and image, and shows only the rows for unlocked tiers. Sales reported by the rows become
 * gold. Rows are bound on Start and again on each enable, while tier changes from EnemyData only
 * switch rows on or off. A sale sets currentSellAmount and at once credits it through
 * ItemData.AddGold.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellItemControl : MonoBehaviour {

    public Text SellAllBtnText;
    SellItemCell[] cells;
    public GameObject cellPanel;
    public ItemData itemData;
    long currentSellAmount;
    public static SellItemControl current;

    void Awake()
    {
        current = this;
    }

    void Start()
    {
        SellItemSetting();
        SetLocalizeText();
    }

    void MakeCells()
    {
        // Rows are looked up only once, and GetComponentsInChildren skips inactive children by
        // default, so rows must be active at the first lookup.
        if (cells == null || cells.Length == 0)
            cells = cellPanel.GetComponentsInChildren<SellItemCell>();
    }

    void SetLocalizeText()
    {
        SellAllBtnText.text = LocalizedString.val(LocalizedString.TextKey.SellAll);
    }

    void OnEnable()
    {
        SellItemSetting();
        EnemyData.itemTierSelected += SetItem;
        LanguageSelect.languageChangeEvent += SetLocalizeText;
    }
    void OnDisable()
    {
        EnemyData.itemTierSelected -= SetItem;
        LanguageSelect.languageChangeEvent -= SetLocalizeText;
    }

    void SetItem(int tier)
    {
        MakeCells();
        // Example: tier 4 becomes 3, so rows 0 to 2 are shown; the rows are not rebound here.
        tier--;
        for (int i = 0; i < cells.Length; i++)
        {
            SellItemCell cell = cells[i];
            if (i < tier)
            {
                cell.gameObject.SetActive(true);
            }
            else
            {
                cell.gameObject.SetActive(false); 
            }
        }
    }
	public void SellItemSetting()
	{
        MakeCells();
        int tier = ItemData.ItemTier - 1;
		for (int i = 0; i < cells.Length; i ++)
		{
			SellItemCell cell = cells[i];
			// Row i maps to item type i + 1 and image i + 1, so index 0 of both goes to no row.
			Sprite imageData = itemData.ItemImages [i + 1];
			ItemData.ItemSort itemType = (ItemData.ItemSort)(i+1);
			cell.Setting(itemType, imageData);

            if (i < tier)
            {
                cell.gameObject.SetActive(true);
            }
            else
            {
                cell.gameObject.SetActive(false); 
            }
		}
	}

    public void SellOnceItem(long amount)
    {
        // Overwrites any running amount from the up and down buttons before crediting it.
        currentSellAmount = amount;
        SoundControl.SellBtn();
        SellBtn();
    }

    public void SellBtn()
    {
        ItemData.AddGold(currentSellAmount);
        currentSellAmount = 0;
    }

    public void SellAllItems()
    {
        // Calls each row's sell handler, inactive rows included; locked rows and rows with nothing
        // to sell do nothing.
        for (int i = 0; i < cells.Length; i ++)
        {
            SellItemCell cell = cells[i];
            cell.SellBtnClicked();
        }
    }

    void SellItems()
    {
        Debug.Log("sell items");
        ItemData.AddGold(currentSellAmount);
        currentSellAmount = 0;
    }

    void SuccessKickBack()
    {
        ItemData.AddGold(currentSellAmount * 2);
        currentSellAmount = 0;
    }

	void KickBackItems()
	{
	}

    public void UpdateSellAmount(long amount)
    {
        // Adds the per-step changes reported by the rows; SellOnceItem replaces this total.
        currentSellAmount += amount;
    }
}
