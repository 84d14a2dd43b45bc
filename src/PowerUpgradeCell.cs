/*
 * Drives one gold-priced upgrade row whose stat is chosen by upgradeType. setting reads the
 * current level, stat and price from the matching data class, caches the price in UpgradeCost,
 * fills the labels and tints the button. Gold changes re-tint the button, and time travel reruns
 * setting. UpgradeBtn compares gold with the cached price, deducts it, raises the level in the
 * data class and reruns setting so the next price and texts appear.
 */
using UnityEngine;
using UnityEngine.UI;
public class PowerUpgradeCell : MonoBehaviour
{

	public enum UpgradeType
	{
		power,
		berserk,
		bag,
		craft,
		hp,
		fairyAttack,
	};

	public UpgradeType upgradeType;

	public Text AmountLabel;
	/// <summary>
	/// Holds the price of the next level and is valid only after setting has run. Both
	/// setUpgradeBtn and UpgradeBtn read this cached value instead of asking the data classes
	/// again.
	/// </summary>
	private long UpgradeCost = 0;
	public Text CurrentLabel;
	public Text EffectLabel;
	public Text UpgradeBtnLabel;

	public Color ItemReadyBtn;
	public Color ItemNotReady;
	
	public Image UpgradeBtnImg;
	public Image icon;
	/// <summary>
	/// Indexed by (int)upgradeType, so it needs an entry at that index, from 0 for power up to 5
	/// for fairyAttack.
	/// </summary>
	public Sprite[] iconImages;


	public Animator upgradeAnim;


	private void Start(){

	}

	void OnEnable()
	{
		setting();
		ItemData.goldAdded += goldAddEvent;
		StageControl.timeTravel += setting;

	}

	void OnDisable()
	{
		ItemData.goldAdded -= goldAddEvent;
		StageControl.timeTravel -= setting;

	}

	void goldAddEvent(string  parm)
	{
		setUpgradeBtn();
	}
	// Update is called once per frame
	void Update()
	{

	}

	void setting()
	{
		// The texts start empty, so a type whose branch sets no text, such as craft, clears all
		// three labels.
		string currentTxt = string.Empty;
		string effectTxt = string.Empty;
		string upgradeExplainTxt = string.Empty;

		icon.sprite = iconImages[(int)upgradeType];

		if (upgradeType == UpgradeType.power)
		{
			UpgradeCost = GameData.HeroAttackPointUpgradeCost;

			long point = GameData.HeroAttackPoint;
			int heroPowerLevel = GameData.HeroAttackLV;


			currentTxt = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroAttack), heroPowerLevel.ToString());

            //If Have Knight Pet
            if(PetData.CheckEquipedPet(PetData.PetSort.Knight)){
                
                // The pet bonus is shown appended after the base points as separate text, not
                // added into the number.
                effectTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.AttackPoint) + " \n" + point.ToString();
                effectTxt = effectTxt + " + " + PetData.GetPetEffect(PetData.PetSort.Knight);

            }else{

                effectTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.AttackPoint) + " \n" + point.ToString();
            }
			

			int nextPower = (int)UpgradeData.PowerUpgrade;

			upgradeExplainTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.LvUp) + "\n" + UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.AttackPoint) + " \n+" + nextPower.ToString();
		}

		


		if (upgradeType == UpgradeType.berserk)
		{
			UpgradeCost = TimeStoneData.DragonPotionUpgradeCost;

			int currentBerserkLv = TimeStoneData.currentDragonPotionLv;
			currentTxt = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.DragonPotion), currentBerserkLv.ToString());


			// The effect is stored as a multiplier, so 1.5 shows as 50%.
			int power = (int)((TimeStoneData.DragonPotionPowerUpEffect - 1) * 100);
			int nowPower = (int)(UpgradeData.DragonPotionPowerUpRate * 100);

			effectTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.IncreaseAttack) + "\n" + power.ToString() + "%";



			upgradeExplainTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.LvUp) + "\n" + UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.IncreaseAttack) + "\n+" + nowPower.ToString() + "%";
		}

		if (upgradeType == UpgradeType.bag)
		{
			UpgradeCost = ItemData.Instance.bagUpgradeCost();

			int currentBagLv = ItemData.Instance.currentBagLv();
			int amount = ItemData.BagMaxCapacity;
			currentTxt = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.BagLv), currentBagLv.ToString());

			int nextUp = UpgradeData.BagUpgradeAmount;
			effectTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.BagCapacity) + " \n" + amount.ToString() + "kg";
			upgradeExplainTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.LvUp) + "\n" + UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.BagCapacity) + " \n+" + nextUp.ToString() + " kg";
		}


		if (upgradeType == UpgradeType.craft)
		{
			UpgradeCost = GameData.CraftUpgradeCost;
		}

		if (upgradeType == UpgradeType.hp)
		{
			UpgradeCost = GameData.HeroHpUpgradeCost;

			int level = GameData.HeroHpLv;
			long hp = GameData.HeroMaxHP;
			long nextHp = UpgradeData.HeroHpUpgrade;
			currentTxt = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroHp), level.ToString());



            //Check If have Skiny Pet
            if(PetData.CheckEquipedPet(PetData.PetSort.Skiny)){

                effectTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.Hp) + "\n" + hp.ToString();
                effectTxt = effectTxt + " + " + PetData.GetPetEffect(PetData.PetSort.Skiny);

            }else{

                effectTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.Hp) + "\n" + hp.ToString();
            }

           
			upgradeExplainTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.LvUp) + "\n" + UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.Hp) + "\n+" + nextHp.ToString();
		}
		if (upgradeType == UpgradeType.fairyAttack)
		{
			UpgradeCost = FairyAttackData.FairyAttackUpgradeAmount;

			int level = FairyAttackData.FairyAttackLv;
			int point = (int)FairyAttackData.FairyAttackPoint;
			int nextPoint= FairyAttackData.NextFairyAttack;
			currentTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.FairyAttack) + " <color=#ffffff>Lv. " + level.ToString() + "</color>";
			effectTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.AttackPoint) + "\n" + point.ToString();
			upgradeExplainTxt = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.LvUp) + "\n" + UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.AttackPoint) + "\n+" + nextPoint.ToString();
		}



		// Groups thousands with separators and shows no decimals: 1234567 appears as 1,234,567.
		AmountLabel.text = string.Format("{0:#,##0}", UpgradeCost);
		CurrentLabel.text = currentTxt;
		EffectLabel.text = effectTxt;
		UpgradeBtnLabel.text = upgradeExplainTxt;

		setUpgradeBtn();
	}

	void setUpgradeBtn()
	{
		var currentGold = ItemData.CurrentGold;

		// Only colors the button; UpgradeBtn checks gold again on its own.
		if (currentGold < UpgradeCost)
		{
			UpgradeBtnImg.color = ItemNotReady;
		}
		else
		{
			UpgradeBtnImg.color = ItemReadyBtn;

		}



	}

	public void UpgradeBtn()
	{

		var currentGold = ItemData.CurrentGold;

		// When gold is short nothing happens at all, with no message and no animation.
		if (currentGold < UpgradeCost)
		{

		}
		else
		{
			// Each branch deducts the cached price before raising the level, then reruns setting
			// so UpgradeCost becomes the new level's price.
			if (upgradeType == UpgradeType.power)
			{
				ItemData.ReduceGold(UpgradeCost);
				SoundControl.PowerUp();

				int heroPowerLevel = GameData.HeroAttackLV;
				GameData.HeroAttackLV = heroPowerLevel + 1;
                				

				setting();
			}



			if (upgradeType == UpgradeType.berserk)
			{
			}

			if (upgradeType == UpgradeType.bag)
			{
				ItemData.ReduceGold(UpgradeCost);
				SoundControl.PowerUp();
				int currentBagLv = ItemData.Instance.currentBagLv();
				ItemData.Instance.SetBagLv(currentBagLv + 1);
				setting();
			}
			if (upgradeType == UpgradeType.craft)
			{
				ItemData.ReduceGold(UpgradeCost);
				SoundControl.PowerUp();
				int level = GameData.currentCraftLv;
				GameData.currentCraftLv = level + 1;
				setting();
			}
			if (upgradeType == UpgradeType.hp)
			{
				SoundControl.Heal();
				ItemData.ReduceGold(UpgradeCost);
				int level = GameData.HeroHpLv;
				GameData.HeroHpLv = level + 1;
				setting();
			}
			if (upgradeType == UpgradeType.fairyAttack)
			{
				ItemData.ReduceGold(UpgradeCost);
				SoundControl.PowerUp();
				int level = FairyAttackData.FairyAttackLv;
				FairyAttackData.FairyAttackLv = level + 1;
                				
				setting();
			}
			// The trigger fires for any type once gold covers the price.
			upgradeAnim.SetTrigger("Upgrade");
		}
	}

}
