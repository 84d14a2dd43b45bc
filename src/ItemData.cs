using UnityEngine;
using System;

/// <summary>
/// Gold, fairy stones, item counts, the bag and the item locks, kept in the save tree. Item sorts
/// are in drop order: sort i drops once ItemTier is above i. TimeStone (0) drops only on
/// EnemyData's time stone stages; PotionLv2 never drops and, as in GameControl.CheckBag, is the
/// one sort that takes no bag space.
/// </summary>
public class ItemData : MonoBehaviour
{
	public enum ItemSort
	{
		TimeStone, Bone, Leather, Fang, Feather, Horn, Claw, Scale, RedSoul, Shell, Wing, BlueSoul,
		Crystal, Pearl, Tears, DragonScale, Gem, PotionLv2
	}

	public delegate void ItemDataEvent();
	public delegate void ItemNameEvent(string itemName);

	/// <summary>
	/// Raised on every change of the gold, with the amount added (negative when spent).
	/// </summary>
	public static event ItemNameEvent goldAdded;
	public static event ItemNameEvent ItemAdded;
	/// <summary>
	/// Raised on every change of the fairy stones, so their labels follow spending too.
	/// </summary>
	public static event ItemDataEvent FairyStoneAdded;
	public static event ItemDataEvent reduceStoneEvent;
	public static event ItemDataEvent bagUpgrade;

	public Sprite[] ItemImages;
	public Sprite[] ItemPopUpImages;

	static readonly string itemData_key = "itemData";
	static readonly string items_key = "items";
	static readonly string rocked_key = "rocked";
	static readonly string gold_key = "gold";
	static readonly string fairyStone_key = "fairyStone";
	static readonly string bagLv_key = "bagLv";
	static readonly string bagMaxCapacity_key = "bagMaxCapacity";
	static readonly string bagCurrentCapacity_key = "bagCurrentCapacity";

	static readonly long ItemBasePrice = 5;
	static readonly int StagesPerTier = 50;

	static ItemData _instance;

	public static ItemData Instance
	{
		get
		{
			if (!_instance)
			{
				_instance = FindObjectOfType(typeof(ItemData)) as ItemData;
				if (!_instance)
				{
					var obj = new GameObject("GameController");
					_instance = obj.AddComponent(typeof(ItemData)) as ItemData;
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public static T ParseEnum<T>(string value)
	{
		return (T)Enum.Parse(typeof(T), value);
	}

	#region money
	public static long CurrentGold
	{
		get
		{
			string val = SaveData.data[itemData_key][gold_key].Value;
			return string.IsNullOrEmpty(val) ? 0 : Convert.ToInt64(val);
		}
	}

	public static void AddGold(long gold)
	{
		long val = CurrentGold + gold;
		if (val < 0)
		{
			val = 0;
		}
		saveData(itemData_key, gold_key, val.ToString());
		if (goldAdded != null)
		{
			goldAdded(gold.ToString());
		}
	}

	public static void ReduceGold(long gold)
	{
		AddGold(-gold);
	}

	public static int CurrentFairyStone
	{
		get { return getData(itemData_key, fairyStone_key, 0); }
	}

	public static void AddFairyStone(int amount)
	{
		saveData(itemData_key, fairyStone_key, Math.Max(0, CurrentFairyStone + amount).ToString());
		if (FairyStoneAdded != null)
		{
			FairyStoneAdded();
		}
	}

	public static void ReduceFairyStone(int amount)
	{
		AddFairyStone(-amount);
		if (reduceStoneEvent != null)
		{
			reduceStoneEvent();
		}
	}

	public static int TimeStoneAmount
	{
		get { return Instance.getOwnedItemCount(ItemSort.TimeStone.ToString()); }
	}

	public static void AddTimeStone(int amount)
	{
		Instance.addItem(amount, ItemSort.TimeStone.ToString());
	}

	public static void ReduceTimeStone(int amount)
	{
		Instance.addItem(-amount, ItemSort.TimeStone.ToString());
		if (reduceStoneEvent != null)
		{
			reduceStoneEvent();
		}
	}
	#endregion

	#region items
	public int getOwnedItemCount(string itemName)
	{
		return getData(items_key, itemName, 0);
	}

	/// <summary>
	/// A negative delta spends; the count floors at 0 and the bag follows the real change.
	/// </summary>
	public void addItem(int delta, string itemName)
	{
		int owned = getOwnedItemCount(itemName);
		int count = Math.Max(0, owned + delta);
		saveData(items_key, itemName, count.ToString());
		if (itemName != ItemSort.PotionLv2.ToString())
		{
			BagCurrentCapacity = Math.Max(0, BagCurrentCapacity + count - owned);
			if (BagControl.current != null)
			{
				BagControl.current.InputBag(count - owned);
			}
		}
		if (ItemAdded != null)
		{
			ItemAdded(itemName);
		}
	}

	/// <summary>
	/// Price grows with the square of the sort's place in the drop order: Bone 5, Leather 20.
	/// </summary>
	public long getItemPrice(string itemName)
	{
		long tier = (int)ParseEnum<ItemSort>(itemName);
		return ItemBasePrice * tier * tier;
	}

	/// <summary>
	/// How many sorts drop now, from 0: two at stage 1, one more every 50 stages.
	/// </summary>
	public static int ItemTier
	{
		get
		{
			int tier = 2 + ((int)GameData.CurrentStage - 1) / StagesPerTier;
			return Math.Min(tier, (int)ItemSort.PotionLv2);
		}
	}

	/// <summary>
	/// Drop weight of a sort: it starts rare on the stage it comes in and gains
	/// EnemyItemDropIncreaseRate each stage until it reaches 100, like the older sorts.
	/// </summary>
	public int getItemChance(int sort)
	{
		if (sort == (int)ItemSort.TimeStone)
		{
			return 0;
		}
		int stagesIn = Math.Max(1, (int)GameData.CurrentStage - StagesPerTier * (sort - 1));
		return (int)(100 * Math.Min(1f, UpgradeData.EnemyItemDropIncreaseRate * stagesIn));
	}

	public static bool Rocked(string itemName)
	{
		return SaveData.data[rocked_key][itemName].AsBool;
	}

	public static void SetRocked(string itemName, bool rocked)
	{
		saveData(rocked_key, itemName, rocked.ToString());
	}
	#endregion

	#region bag
	public int currentBagLv()
	{
		return getData(itemData_key, bagLv_key, 1);
	}

	public void SetBagLv(int lv)
	{
		saveData(itemData_key, bagLv_key, lv.ToString());
		BagMaxCapacity = UpgradeData.BagBaseCapacity + (lv - 1) * UpgradeData.BagUpgradeAmount;
		if (bagUpgrade != null)
		{
			bagUpgrade();
		}
	}

	/// <summary>
	/// Each level adds lv squared to the base cost: level 1 costs 101, level 2 costs 105.
	/// </summary>
	public long bagUpgradeCost()
	{
		long cost = UpgradeData.BagBasicCost;
		int lv = currentBagLv();
		for (int i = 1; i <= lv; i++)
		{
			cost = UpgradeData.BagUpgradeCostRate(cost, i);
		}
		return cost;
	}

	/// <summary>
	/// The bag's own capacity, without the MiniManager pet.
	/// </summary>
	public static int BagOriginMaxCapacity
	{
		get { return getData(itemData_key, bagMaxCapacity_key, UpgradeData.BagBaseCapacity); }
	}

	/// <summary>
	/// Reads with the MiniManager pet's bonus, a percent of the bag's own capacity; a set stores the bag's own capacity.
	/// </summary>
	public static int BagMaxCapacity
	{
		get
		{
			int val = BagOriginMaxCapacity;
			if (PetData.CheckEquipedPet(PetData.PetSort.MiniManager))
			{
				val += val * PetData.GetPetEffect(PetData.PetSort.MiniManager) / 100;
			}
			return val;
		}
		set
		{
			saveData(itemData_key, bagMaxCapacity_key, value.ToString());
		}
	}

	public static int BagCurrentCapacity
	{
		get { return getData(itemData_key, bagCurrentCapacity_key, 0); }
		set { saveData(itemData_key, bagCurrentCapacity_key, value.ToString()); }
	}
	#endregion

	static void saveData(string node, string key, string value)
	{
		SaveData.data[node][key] = value;
		SaveData.save();
	}

	static int getData(string node, string key, int unset)
	{
		int val = unset;
		if (SaveData.data[node][key] != null)
		{
			val = SaveData.data[node][key].AsInt;
		}
		return val;
	}
}
