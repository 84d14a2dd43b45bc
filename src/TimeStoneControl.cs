/*
 * Panel that owns the upgrade rows. Each time it is enabled, it shows the owned time-stone total,
 * then gives each child TimeStoneCell an upgrade kind and an icon by child index and has it draw.
 * It keeps the total current through ItemData.ItemAdded, and rows reach it through the static
 * current field.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeStoneControl : MonoBehaviour
{
    public Sprite[] Icons;
    public Text TimeStoneAmount;
    public enum TimeStoneUpgradeSort
    {
        speedUp, recover, health, potion_cooltime, dragonpotion, dragonpotion_cooltime, fairyAttack, fingerProtect
    }

    TimeStoneCell[] _cells;
    TimeStoneCell[] cells
    {
        get
        {
            // The children are looked up once and cached, and looked up again only while the cache
            // is null or empty.
            if (_cells == null || _cells.Length == 0)
            {
                _cells = gameObject.GetComponentsInChildren<TimeStoneCell>();
            }
            return _cells;
        }
    }

    public static TimeStoneControl current;
    void Awake()
    {
        current = this;
    }

    void Setting()
    {
        setTimeStone(string.Empty);
        for (int i = 0; i < cells.Length; i++)
        {
            TimeStoneCell cell = cells[i];
            // Child order decides the kind: the first child gets speedUp, the second gets recover,
            // and so on in enum order. Icons needs at least as many entries as there are cells.
            cell.upgradeSort = (TimeStoneUpgradeSort)i;
            cell.iconImage = Icons[i];
            cell.Setting();
        }
    }

    public void setTimeStone(string sort)
    {
        Debug.Log("setTimeStone");
        int amount = ItemData.Instance.getOwnedItemCount(ItemData.ItemSort.TimeStone.ToString());
        TimeStoneAmount.text = amount.ToString();
    }

    void OnEnable()
    {
        Setting();
        ItemData.ItemAdded += setTimeStone;
    }

    void OnDisable()
    {
        ItemData.ItemAdded -= setTimeStone;
    }
}
