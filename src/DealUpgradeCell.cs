/*
 * Shows the items needed for the next deal level and performs that upgrade. settingCell runs on
 * each enable and after each upgrade. It reads the entry for the next level from
 * CSVParser.DealUpgradeData, fills up to four icon and amount slots, and rebuilds needItems.
 * UpgradeBtnClicked checks needItems against owned counts, subtracts them, then raises
 * GameData.currentDealLv and redraws. needItems is the state that drawing and upgrading share.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DealUpgradeCell : MonoBehaviour {

	public Image Item1Image;
	public Text Item1Amount;
	
	public Image Item2Image;
	public Text Item2Amount;

	public Image Item3Image;
	public Text Item3Amount;

	public Image Item4Image;
	public Text Item4Amount;
	
	
	
	/// <summary>
	/// Level captured by the last settingCell; UpgradeBtnClicked writes currentLv + 1, so it must
	/// be current when a click arrives.
	/// </summary>
	int currentLv;
	
	List<UpgradeNeedItem> needItems = new List<UpgradeNeedItem>();

	/// <summary>
	/// Cap checked in settingCell; it is separate from UpgradeData.MaxDealLv.
	/// </summary>
	int MaxDealLv = 30;
	
	void Start () {
	
	}

	void Update () {
	
	}

	void OnEnable()
	{
		settingCell();
	}

	void OnDisable()
	{
		
	}

	public void settingCell()
	{
		currentLv = GameData.currentDealLv;
		
		// At the cap the cell is left as last drawn and needItems is emptied, so the upgrade is refused.
		if(currentLv < MaxDealLv)
		{
			
			int lv = currentLv + 1;
	
			// Entries are zero-based while levels start at 1. At level 4 the next level is 5,
			// which is read from index 4.
			int jsonIndex = lv - 1;
			
			SimpleJSON.JSONNode data = CSVParser.DealUpgradeData;
			if(data is SimpleJSON.JSONArray)
			{
				var element = data[jsonIndex];
				
				if(element is SimpleJSON.JSONArray)
				{
					
					// Slots 2 to 4 are hidden first and shown again only for entries that exist,
					// so a level that needs fewer items leaves no stale slots from the level
					// before. Slot 1 is never hidden.
					Item2Image.gameObject.SetActive(false);
					Item2Amount.gameObject.SetActive(false);
					Item3Image.gameObject.SetActive(false);
					Item3Amount.gameObject.SetActive(false);
					Item4Image.gameObject.SetActive(false);
					Item4Amount.gameObject.SetActive(false);

					// Cleared before refilling so the list holds only this level's requirements.
					if(needItems.Count > 0)
					{
						needItems.Clear();
					}
					
					for (int i = 0; i < element.Count; i++)
					{
						SimpleJSON.JSONNode elem = element[i];
						
						var key = elem["key"].Value;
						
						// The entry's key must name an ItemSort member, and that member's integer
						// value indexes ItemImages.
						ItemData.ItemSort itemType = ItemData.ParseEnum<ItemData.ItemSort>(key);
						
						Sprite sprite = ItemData.Instance.ItemImages[(int)itemType];
						
						int amount = elem["value"].AsInt;
						
						UpgradeNeedItem item = new UpgradeNeedItem();
						item.itemType = itemType;
						item.amount = amount;
						needItems.Add(item);
						
						// Entries past the fourth still join needItems, so they are checked and
						// deducted, but they get no slot on screen.
						if(i == 0)
						{
							Item1Image.sprite = sprite;
							Item1Amount.text = "X" + amount.ToString ();
						}
						else if(i == 1)
						{
							Item2Image.gameObject.SetActive(true);
							Item2Amount.gameObject.SetActive(true);
							Item2Image.sprite = sprite;
							Item2Amount.text = "X" + amount.ToString ();
						}
						else if(i == 2)
						{
							Item3Image.gameObject.SetActive(true);
							Item3Amount.gameObject.SetActive(true);
							Item3Image.sprite = sprite;
							Item3Amount.text = "X" + amount.ToString ();
						}
						else if(i == 3)
						{
							Item4Image.gameObject.SetActive(true);
							Item4Amount.gameObject.SetActive(true);
							Item4Image.sprite = sprite;
							Item4Amount.text = "X" + amount.ToString ();
						}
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
		else
		{
			needItems.Clear();
		}

	}

	/// <summary>
	/// Returns true only if every required amount is covered by the owned count, stopping at the
	/// first shortfall. An empty needItems returns false, which blocks the upgrade once the cap is
	/// reached.
	/// </summary>
	bool CheckItemAmount()
	{

		bool val = false;
		
		for (int i = 0; i < needItems.Count; i ++)
		{
			UpgradeNeedItem item = needItems[i];
			ItemData.ItemSort type = item.itemType;
			int amount = item.amount;
			
			int ownedAmount = ItemData.Instance.getOwnedItemCount(type.ToString());
			
			if(amount > ownedAmount)
			{
				val = false;
				break;
			}
			else
			{
				val = true;
			}
		}
		return val;
	}

	/// <summary>
	/// Subtracts each covered requirement by adding its negated amount. The returned value comes
	/// from the check on the last entry in needItems.
	/// </summary>
	bool ReduceItems()
	{
		bool val = false;
		for (int i = 0; i < needItems.Count; i ++)
		{
			UpgradeNeedItem item = needItems[i];
			ItemData.ItemSort type = item.itemType;
			int amount = item.amount;
			
			int ownedAmount = ItemData.Instance.getOwnedItemCount(type.ToString());
			
			if(amount > ownedAmount)
			{
				val = false;
			}
			else
			{
				val = true;
				
				ItemData.Instance.addItem(-amount, type.ToString());
			}
		}
		
		return val;
	}


	/// <summary>
	/// Checks first so that items are only taken when all of them are owned. After the deduction it
	/// advances the level and redraws for the next level.
	/// </summary>
	public void UpgradeBtnClicked()
	{
		if(CheckItemAmount())
		{
			if(ReduceItems())
			{
				GameData.currentDealLv = currentLv + 1;
				settingCell();
			}
		}
		else
		{
		}
	}
}
