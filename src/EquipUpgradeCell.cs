/*
 * Drives one upgrade row paid for with items rather than gold, in one of two modes chosen by
 * upgradeType: making the next hero equipment or raising the deal level. setCell reads the current
 * level and looks up that level's cost row in the parsed table. It scales each amount by an
 * accessory discount, fills needItems and up to three item slots, then tints the button through
 * CheckItemAmount. UpgradeBtnClicked spends the items with ReduceItems. For equipment it raises
 * newEquipShow and waits for HeroTypeSetting's newEquipMake (or an eight-second timer) before
 * UpgradeEnd rebuilds the row, while deal upgrades raise GameData.currentDealLv and rebuild at
 * once.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.UI;
public class EquipUpgradeCell : MonoBehaviour
{
	/// <summary>
	/// Holds the cost of the next upgrade and is rebuilt by setEquip or setDeal. This same list
	/// instance is handed to the items-ready events and read by CheckItemAmount and ReduceItems, so
	/// listeners see it cleared and refilled on each rebuild.
	/// </summary>
	public List<UpgradeNeedItem> needItems = new List<UpgradeNeedItem>();



	public Image Item1Image;
	public Text Item1Amount;
	public Image Item2Image;
	public Text Item2Amount;
	public Image Item3Image;
	public Text Item3Amount;

	public Text CurrentEquipLabel;
	public Text EffectLabel;
	public Text UpgradeBtnLabel;

	public Color ItemReadyColor;
	public Color ItemNotReadyColor;
	
	public Image UpgradeBtnImg;
	public Image icon;

	public enum UpTypeWithItem
	{
		equip,
		deal,
	};

	public UpTypeWithItem upgradeType;

	/// <summary>
	/// Set true when the current level has no next cost row; UpgradeBtnClicked ignores every click
	/// while it is true.
	/// </summary>
	private bool maxLevel = false;

	public Animator upgradeAnim;

	public delegate void DealItemEvent(List<UpgradeNeedItem> items);
	/// <summary>
	/// Raised with needItems after a deal cost row is built; equipItemsReady does the same for
	/// equipment rows.
	/// </summary>
	public static event DealItemEvent dealItemsReady;


	public static event DealItemEvent equipItemsReady;

	public delegate void EquipChangeMotion(bool change);

	/// <summary>
	/// Raised with true when an equipment upgrade starts and with false in UpgradeEnd.
	/// </summary>
	public static event EquipChangeMotion equipChangeEvent;
	/// <summary>
	/// Raised with the next equipment type once the items are spent; HeroTypeSetting handles it to
	/// play the change and later store the new equipment.
	/// </summary>
	public static event EquipUpgradeEvent newEquipShow;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	public delegate void EquipUpgradeEvent(EquipData.EquipType equipType);

	/// <summary>
	/// Both branches are plain if checks on the enum, so any other value leaves the row untouched.
	/// </summary>
	public void setCell()
	{
		

		if (upgradeType == UpTypeWithItem.equip)
		{
			setEquip();

		}
		if (upgradeType == UpTypeWithItem.deal)
		{
		

			setDeal();
		}
	}

	Sprite iconImage(EquipData.EquipType current)
	{
		Sprite[] sprites = EquipData.Instance.getHeroSprites(current);
		return sprites[0];
	}


	void setEquip()
	{
		EquipData.EquipType currentEquip = EquipData.Instance.getCurrentEquip();

		// The limit is the count of enum names, so with five names the current value must be below
		// four for a next item to exist.
		int maxEquipLevel = System.Enum.GetNames(typeof(EquipData.EquipType)).Length;

		int currentVal = (int)currentEquip;
        

		Debug.Log("currentVal : " + currentVal);


		icon.sprite = iconImage(currentEquip);


		string currentEquipTxt = EquipText.EquipName(currentEquip);
		string currentText = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroEquip), currentEquipTxt);

		CurrentEquipLabel.text = currentText;

		int equipPowerUp = (int)(EquipData.EquipPowerUpRate(currentEquip) * 100);
		float equipCriticalUp = EquipData.EquipCriticalUpRate(currentEquip);


		string effectText = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroEquipEffect), equipPowerUp.ToString(), equipCriticalUp.ToString());


		EffectLabel.text = effectText;

		string upgradeExplainTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.MakeEquip);

		UpgradeBtnLabel.text = upgradeExplainTxt;


		if (currentVal < (maxEquipLevel - 1))
		{

			UpgradeBtnImg.gameObject.SetActive(true);
			int nextLevel = currentVal + 1;

			// nextLevel - 1 equals currentVal, so the cost row read is the one at the current
			// equipment value: at value 2, row 2 holds the price of value 3.
			int level = nextLevel - 1;
			JSONNode equipData = CSVParser.EquipUpgradeData;

			if (equipData is JSONArray)
			{

				JSONNode lV = equipData[level];
				if (lV is JSONArray)
				{
					// Slots two and three are hidden first and only shown again when the row has
					// that many entries, so a two-item row hides slot three left over from a
					// three-item row.
					Item2Image.gameObject.SetActive(false);
					Item2Amount.gameObject.SetActive(false);
					Item3Image.gameObject.SetActive(false);
					Item3Amount.gameObject.SetActive(false);
					if (needItems.Count > 0)
					{
						needItems.Clear();
					}

					for (int i = 0; i < lV.Count; i++)
					{
						JSONNode itemInLv = lV[i];
						string itemTypeString = itemInLv["key"].Value;
						ItemData.ItemSort itemType = ItemData.ParseEnum<ItemData.ItemSort>(itemTypeString);
						Sprite itemImage = ItemData.Instance.ItemImages[(int)itemType];
						int itemAmount = itemInLv["value"].AsInt;


						// The accessory value is a percentage taken off every amount, and the cast
						// truncates: a 20 percent discount on 33 gives 26.4, stored as 26.
						int reduceAmount = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.reduceEquipUpgrade);
						float reRate = 1 - (reduceAmount * 0.01f);
						itemAmount = (int)(itemAmount*reRate);



						UpgradeNeedItem items = new UpgradeNeedItem();
						items.itemType = itemType;
						items.amount = itemAmount;
						needItems.Add(items);



						// Only the first three entries get a slot, but later entries still join
						// needItems and count toward the price.
						if (i == 0)
						{
							Item1Image.sprite = itemImage;
							Item1Amount.text = itemAmount.ToString();
						}
						else if (i == 1)
						{
							Item2Image.gameObject.SetActive(true);
							Item2Amount.gameObject.SetActive(true);
							Item2Image.sprite = itemImage;
							Item2Amount.text = itemAmount.ToString();
						}
						else if (i == 2)
						{
							Item3Image.gameObject.SetActive(true);
							Item3Amount.gameObject.SetActive(true);
							Item3Image.sprite = itemImage;
							Item3Amount.text = itemAmount.ToString();
						}
					}

					if (equipItemsReady != null)
					{
						equipItemsReady(needItems);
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
			SetUpgradeBtn();
			maxLevel = false;
		}
		else
		{
			// At the top level the button image and all three cost slots are hidden, and the label
			// shows the max-level text.
			maxLevel = true;
			upgradeExplainTxt = LocalizedString.val(LocalizedString.TextKey.MaxLv);
			UpgradeBtnLabel.text = upgradeExplainTxt;
			UpgradeBtnImg.gameObject.SetActive(false);
			Item1Image.gameObject.SetActive(false);
			Item1Amount.gameObject.SetActive(false);
			Item2Image.gameObject.SetActive(false);
			Item2Amount.gameObject.SetActive(false);
			Item3Image.gameObject.SetActive(false);
			Item3Amount.gameObject.SetActive(false);
		}

	}

	void setDeal()
	{
		

		int maxDealLevel = UpgradeData.MaxDealLv;
		int currentDealLv = GameData.currentDealLv;

		string currentText = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.DealSkill), currentDealLv.ToString());
		CurrentEquipLabel.text = currentText;

		// The shown effect is the per-level rate as a percentage times the level: a rate of 0.25
		// at level 3 shows 75.
		int power = (int)(UpgradeData.DealRate * 100 * currentDealLv);
		string currentEffectText = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.DealEffect), power.ToString());
		EffectLabel.text = currentEffectText;

		int nowPower = (int)(UpgradeData.DealRate * 100);
		// The two templates are joined and formatted with the single per-level gain, nowPower, not
		// the total.
		string upgradeExplainTxt = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.LvUp) + "\n" + UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.DealEffect), nowPower.ToString());

		 UpgradeBtnLabel.text = upgradeExplainTxt;




		if (currentDealLv < maxDealLevel)
		{
			UpgradeBtnImg.gameObject.SetActive(true);
			int nowLevel = currentDealLv;

			// Unlike setEquip, the row index is the current level minus one, so level 1 reads row
			// 0 for the cost of reaching level 2.
			int level = nowLevel - 1;
			JSONNode dealData = CSVParser.DealUpgradeData;


			if (dealData is JSONArray)
			{

				JSONNode lV = dealData[level];
				if (lV is JSONArray)
				{

					Item2Image.gameObject.SetActive(false);
					Item2Amount.gameObject.SetActive(false);
					Item3Image.gameObject.SetActive(false);
					Item3Amount.gameObject.SetActive(false);
					if (needItems.Count > 0)
					{
						needItems.Clear();
					}

					for (int i = 0; i < lV.Count; i++)
					{
						JSONNode itemInLv = lV[i];
						string itemTypeString = itemInLv["key"].Value;
						ItemData.ItemSort itemType = ItemData.ParseEnum<ItemData.ItemSort>(itemTypeString);
						Sprite itemImage = ItemData.Instance.ItemImages[(int)itemType];
						int itemAmount = itemInLv["value"].AsInt;


						int reduceAmount = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.reduceDealUpgrade);

						float reRate = 1 - (reduceAmount * 0.01f);




						itemAmount = (int)(itemAmount * reRate);




						UpgradeNeedItem items = new UpgradeNeedItem();
						items.itemType = itemType;
						items.amount = itemAmount;
						needItems.Add(items);

						if (i == 0)
						{
							Item1Image.sprite = itemImage;
							Item1Amount.text = itemAmount.ToString();
						}
						else if (i == 1)
						{
							Item2Image.gameObject.SetActive(true);
							Item2Amount.gameObject.SetActive(true);
							Item2Image.sprite = itemImage;
							Item2Amount.text = itemAmount.ToString();
						}
						else if (i == 2)
						{
							Item3Image.gameObject.SetActive(true);
							Item3Amount.gameObject.SetActive(true);
							Item3Image.sprite = itemImage;
							Item3Amount.text = itemAmount.ToString();
						}
					}


					if (dealItemsReady != null)
					{
						dealItemsReady(needItems);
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

			SetUpgradeBtn();
			maxLevel = false;
		}
		else
		{
			maxLevel = true;
			upgradeExplainTxt = LocalizedString.val(LocalizedString.TextKey.MaxLv);
			UpgradeBtnLabel.text = upgradeExplainTxt;
			UpgradeBtnImg.gameObject.SetActive(false);
			Item1Image.gameObject.SetActive(false);
			Item1Amount.gameObject.SetActive(false);
			Item2Image.gameObject.SetActive(false);
			Item2Amount.gameObject.SetActive(false);
			Item3Image.gameObject.SetActive(false);
			Item3Amount.gameObject.SetActive(false);
		}
	}


	/// <summary>
	/// Only tints the button to show affordability; clicks are checked again in UpgradeBtnClicked.
	/// </summary>
	void SetUpgradeBtn()
	{
		if (CheckItemAmount() == true)
		{
			UpgradeBtnImg.color = ItemReadyColor;
		}
		else
		{
			UpgradeBtnImg.color = ItemNotReadyColor;
		}

	}

	/// <summary>
	/// setCell runs before subscribing so the row is current as soon as it shows. Only equipment
	/// rows listen for newEquipMake, which ends their upgrade.
	/// </summary>
	void OnEnable()
	{
		setCell();
		ItemData.ItemAdded += addCellItem;
		if (upgradeType == UpTypeWithItem.equip)
		{
			HeroTypeSetting.newEquipMake += UpgradeEnd;
		}
		StageControl.timeTravel += setCell;

	}

	void OnDisable()
	{
		ItemData.ItemAdded -= addCellItem;

		if (upgradeType == UpTypeWithItem.equip)
		{
			HeroTypeSetting.newEquipMake -= UpgradeEnd;
		}
		StageControl.timeTravel -= setCell;

	}

	/// <summary>
	/// The item name is ignored; any inventory change rechecks the whole cost.
	/// </summary>
	void addCellItem(string itemName)
	{
		SetUpgradeBtn();
	}

	/// <summary>
	/// Returns true only when every needed item is owned in at least its amount. An empty needItems
	/// returns false, so such a row shows the not-ready color.
	/// </summary>
	bool CheckItemAmount()
	{
		bool success = false;
		for (int i = 0; i < needItems.Count; i++)
		{
			UpgradeNeedItem item = needItems[i];
			ItemData.ItemSort itemType = item.itemType;
			int amount = item.amount;
			int currentHasAmount = ItemData.Instance.getOwnedItemCount(itemType.ToString());

			if (amount > currentHasAmount)
			{
				success = false;
				break;
			}
			success = true;
		}
		return success;
	}

	/// <summary>
	/// Deducts each covered amount through addItem with a negative count; the returned flag comes
	/// from the last entry checked, which is why callers run CheckItemAmount first.
	/// </summary>
	bool ReduceItems()
	{
		bool success = false;
		for (int i = 0; i < needItems.Count; i++)
		{
			UpgradeNeedItem item = needItems[i];
			ItemData.ItemSort itemType = item.itemType;
			int amount = item.amount;
			int currentHasAmount = ItemData.Instance.getOwnedItemCount(itemType.ToString());

			if (amount > currentHasAmount)
			{
				success = false;
			}
			else
			{
				success = true;
				ItemData.Instance.addItem(-amount, itemType.ToString());
			}
		}
		return success;
	}
	/// <summary>
	/// Rebuilds the row for the newly stored equipment, clears nowUpgrade so clicks work again, and
	/// raises equipChangeEvent(false). It can be reached from newEquipMake and from the
	/// eight-second timer.
	/// </summary>
	void UpgradeEnd()
	{
		setCell();



		nowUpgrade = false;
		if (equipChangeEvent != null)
		{
			equipChangeEvent(false);
		}
	}


	/// <summary>
	/// Blocks a second equipment upgrade while one is animating; deal upgrades do not check it.
	/// </summary>
	bool nowUpgrade = false;
	public void UpgradeBtnClicked()
	{
		if (maxLevel == false)
		{
			if (upgradeType == UpTypeWithItem.equip && nowUpgrade == false)
			{
				if (CheckItemAmount())
				{
					if (ReduceItems())
					{
						nowUpgrade = true;

						if (equipChangeEvent != null)
						{
							equipChangeEvent(true);
						}
						upgradeAnim.SetTrigger("Upgrade");

						SoundControl.NewEquip();
                        

						// The stored equipment is still the old one here, because HeroTypeSetting
						// saves the new value only when its sequence ends, so adding one gives the
						// equipment being made.
						EquipData.EquipType equipType = EquipData.Instance.getCurrentEquip();
						int currentVal = (int)equipType;
						int nextLevel = currentVal + 1;
						if (newEquipShow != null)
						{

							newEquipShow((EquipData.EquipType)nextLevel);

						}
						// Eight seconds matches HeroTypeSetting's 4 + 2 + 2 second Invoke chain,
						// which ends by raising newEquipMake.
						Invoke("UpgradeEnd", 8f);

					}

				}

				
			}

			if (upgradeType == UpTypeWithItem.deal)
			{
				if (CheckItemAmount())
				{
					if(ReduceItems()){
						int currentDealLv = GameData.currentDealLv;
						// Raising the level before setCell makes the rebuilt row show the new
						// level and the next cost.
						GameData.currentDealLv = currentDealLv + 1;

						SoundControl.PowerUp();



						setCell();



						upgradeAnim.SetTrigger("Upgrade");
					}else{
						Debug.LogError("Upgrade fail : not enough items");
					}


				}
				else
				{
					Debug.Log("not enough items");
				}
			}



		}
	}




}
