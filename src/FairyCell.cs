/*
 * One shop cell whose type decides what it shows and sells: fairy bless, a gold exchange, three
 * stone-priced upgrades or five in-app fairy stone packs. SetCell fills the icon and labels from
 * GameData, UpgradeData and accessory discounts, and stores the stone price in amount and the
 * max-level state in MaxLv. UseBtnClicked reads those later, so SetCell must have run for the
 * current type before a click. Stone purchases check the balance and ask for a Yes/No
 * confirmation. Only the Yes callback deducts stones, applies the effect and redraws. While
 * enabled, Bless cells subscribe SetCell to FairyBlessEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class FairyCell : MonoBehaviour
{
	
	public enum FairyCellType
	{
		Bless,
        Gold,
        SlaveSpeed,
        FairyUpgrade,
        AddedFairy,
        StoneAdd1,
        StoneAdd2,
        StoneAdd3,
        StoneAdd4,
        StoneAdd5
    }

    /// <summary>
    /// Gold given per exchange, with E = ExchangeGoldAmount and c = currentDealLv: E plus E·i for i
    /// = 1..c, which is E·(1 + c(c+1)/2), then times 10. With E = 100 and c = 2: 100 + 100 + 200 =
    /// 400, so the result is 4000. With c = 0 it is 10·E.
    /// </summary>
    public static int PurchaseGold
    {
        get
        {
            int cur = GameData.currentDealLv;
            int amt = UpgradeData.ExchangeGoldAmount;
            for (int i = 1; i < cur + 1; i++)
            {
                amt += (UpgradeData.ExchangeGoldAmount * i);
            }

            return amt * 10;
        }
    }

    /// <summary>
    /// Tier1–Tier5 return the store price strings for the five pack product ids that UseBtnClicked
    /// buys.
    /// </summary>
    string Tier1
    {
        get
        {
            return InAppControl.getPrice("fairystone_tier");
        }
    }

    string Tier2
    {
        get
        {
            return InAppControl.getPrice("fairystone_tier2");
        }
    }
    string Tier3
    {
        get
        {
            return InAppControl.getPrice("fairystone_tier3");
        }
    }
    string Tier4
    {
        get
        {
            return InAppControl.getPrice("fairystone_tier4");
        }
    }
    string Tier5
    {
        get
        {
            return InAppControl.getPrice("fairystone_tier5");
        }
    }

    public FairyCellType type;
    public Text AmountLabel;
	public Text TitleLabel;
	public Text ExplainLabel;

	public Image Icon;
    public Image StoneImage;
    public Text SubTextLabel;

    /// <summary>
    /// Stone price worked out by the latest SetCell. The confirmation callbacks in UseBtnClicked
    /// deduct this value.
    /// </summary>
    int amount;
    int current;
    public Sprite[] IconImages;

    HeroControl heroControl;
    public Animator BtnAnim;

    public GameObject BonusBallon;
    public Text BonusText;

    /// <summary>
    /// Set by SetCell for the manager speed, fairy upgrade and added fairy types. FairyUpgrade and
    /// AddedFairy clicks return early when it is true.
    /// </summary>
    bool MaxLv;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// On the first call, finds the object tagged "Hero" and caches its HeroControl. Later calls
    /// only read its Die flag.
    /// </summary>
    bool heroDied()
    {
        if (heroControl == null)
        {
            GameObject hero = GameObject.FindWithTag("Hero");
            heroControl = hero.GetComponent<HeroControl>();
        }
        return heroControl.Die;
    }

    void OnEnable()
    {
        current = ItemData.CurrentFairyStone;
		Debug.Log("OnEnable : " + GameData.NowBlessTime);
        if (type == FairyCellType.Bless)
        {
            // This subscription is paired with the removal in OnDisable, so each Bless cell
            // redraws once per countdown end while it is enabled.
            FairyBlessControl.FairyBlessEnd += SetCell;
        }
    }

    void OnDisable()
    {
		if (type == FairyCellType.Bless) {
			FairyBlessControl.FairyBlessEnd -= SetCell;
		}
    }

    public void SetCell()
    {
        // IconImages is indexed by the enum's order, so it needs one sprite per FairyCellType, ten
        // in all, in declared order.
        Icon.sprite = IconImages[(int)type];
		if (type == FairyCellType.Bless) {
            hideBonus();
			TitleLabel.text = LocalizedString.val (LocalizedString.TextKey.FairyBless);
			ExplainLabel.text = LocalizedString.val(LocalizedString.TextKey.FairyBlessEffect);
			Debug.Log ("SetCell : " + GameData.NowBlessTime);
			amount = UpgradeData.FairyBlessStoneAmount;
			int discount = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.fairyblessDiscount);
			// The accessory effect is a percent off the price. For example, 20 gives 0.8, so a
			// price of 50 becomes 40. The int cast drops any fraction.
			float dis = 1 - (discount * 0.01f);
			amount = (int)(amount * dis);
            if (GameData.NowBlessTime == true) //이미 BLess중일때 비활성화.
			{
                SubTextLabel.gameObject.SetActive(true);
                StoneImage.gameObject.SetActive(false);
                AmountLabel.gameObject.SetActive(false);
                // Giving the label to FairyBlessControl makes its countdown write mm:ss into this
                // cell instead of a price.
                FairyBlessControl.current.SetText(SubTextLabel);
            }else{
                SubTextLabel.gameObject.SetActive(false);
                StoneImage.gameObject.SetActive(true);
                AmountLabel.gameObject.SetActive(true);

                AmountLabel.text = amount.ToString();

                // A free bless replaces the price display with the FreeUse text. UseBtnClicked
                // then skips the stone check.
                if(GameData.freeFairyBless){
                    SubTextLabel.gameObject.SetActive(true);
                    StoneImage.gameObject.SetActive(false);
                    AmountLabel.gameObject.SetActive(false);
                    SubTextLabel.text = LocalizedString.val(LocalizedString.TextKey.FreeUse);
                }
            }
		}

        if (type == FairyCellType.SlaveSpeed)
        {
            hideBonus();
			TitleLabel.text = LocalizedString.val (LocalizedString.TextKey.ManagerSpeedTitle);

            // AddedSlaveSpeed works as a multiplier: 1.25 gives cur = 25 percent. adding is the
            // percent after one more upgrade. For example, SlaveSpeedUpAmount 0.05 gives 30.
            int cur = Mathf.RoundToInt((GameData.AddedSlaveSpeed - 1) * 100);
            int adding = cur + (int)(UpgradeData.SlaveSpeedUpAmount * 100);
            int lv = GameData.SlaveSpeedLv;
            if (lv >= UpgradeData.MaxSlaveSpeedLv)
            {
                MaxLv = true;
                SubTextLabel.gameObject.SetActive(true);
                StoneImage.gameObject.SetActive(false);
                AmountLabel.gameObject.SetActive(false);
                SubTextLabel.text = LocalizedString.val(LocalizedString.TextKey.MaxSpeed);
                ExplainLabel.text = string.Format(LocalizedString.val(LocalizedString.TextKey.ManagerSpeed), cur.ToString());
            }
            else
            {
                MaxLv = false;
                SubTextLabel.gameObject.SetActive(false);
                StoneImage.gameObject.SetActive(true);
                AmountLabel.gameObject.SetActive(true);
                amount = GameData.SlaveSpeedUpgradeAmountFairyStone;
                AmountLabel.text = amount.ToString();
                ExplainLabel.text = string.Format(LocalizedString.val(LocalizedString.TextKey.ManagerSpeed), cur.ToString(),adding.ToString());
            }
        }

        if (type == FairyCellType.Gold)
        {
            hideBonus();
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.GetGold);
            SubTextLabel.gameObject.SetActive(false);
            StoneImage.gameObject.SetActive(true);
            AmountLabel.gameObject.SetActive(true);
            amount = UpgradeData.ExchangeGoldBasicFairyStoneAmount;
			int discount = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.buyGoldDiscount);
			float dis = 1 - (discount * 0.01f);
			amount = (int)(amount * dis);
            AmountLabel.text = amount.ToString();

            int goldAmt = PurchaseGold;
            ExplainLabel.text = string.Format("{0:#,##0}", goldAmt) + " " +
                LocalizedString.val(LocalizedString.TextKey.GetGold);
        }

        if (type == FairyCellType.FairyUpgrade)
        {
            hideBonus();
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.FairyUpgrade);

            int cur = GameData.FairyRewardLv;
            int next = cur + 1;
            int lv = GameData.FairyRewardLv;
            // Levels start at 1, and level N is priced from entry N−1. So levels 1..Length can
            // still upgrade, and Length+1 counts as max. For example, with five prices, level 6 is
            // max.
            if (lv >= UpgradeData.FairyRewardAmount.Length + 1)
            {
                MaxLv = true;
                SubTextLabel.gameObject.SetActive(true);
                StoneImage.gameObject.SetActive(false);
                AmountLabel.gameObject.SetActive(false);
                SubTextLabel.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                ExplainLabel.text = string.Format(LocalizedString.val(LocalizedString.TextKey.FariyUpgradeEffectMax), cur.ToString());
            }
            else
            {
                MaxLv = false;
                SubTextLabel.gameObject.SetActive(false);
                StoneImage.gameObject.SetActive(true);
                AmountLabel.gameObject.SetActive(true);
				Debug.Log("current lv : " + cur);
                amount = UpgradeData.FairyRewardAmount[cur-1];
                AmountLabel.text = amount.ToString();
                ExplainLabel.text = string.Format(LocalizedString.val(LocalizedString.TextKey.FariyUpgradeEffect), next.ToString());
            }
        }

        if (type == FairyCellType.AddedFairy)
        {
            hideBonus();
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.FairyAddedTitle);
            ExplainLabel.text = string.Format(LocalizedString.val(LocalizedString.TextKey.FairyAddedExplain),
                UpgradeData.AddedFairyAmount);

            int lv = GameData.AddedFairyLv;
            // This uses the same level-to-index rule as the fairy upgrade: level lv costs
            // AddedFairyStoneAmount[lv−1].
            if (lv >= UpgradeData.AddedFairyStoneAmount.Length + 1)
            {
                MaxLv = true;
                SubTextLabel.gameObject.SetActive(true);
                StoneImage.gameObject.SetActive(false);
                AmountLabel.gameObject.SetActive(false);
                SubTextLabel.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
            }
            else
            {
                MaxLv = false;
                SubTextLabel.gameObject.SetActive(false);
                StoneImage.gameObject.SetActive(true);
                AmountLabel.gameObject.SetActive(true);
                amount = UpgradeData.AddedFairyStoneAmount[lv-1];
                AmountLabel.text = amount.ToString();
            }
        }

        if (type == FairyCellType.StoneAdd1)
        {
            hideBonus();
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.ChargeFairyStone);

            Debug.Log("set stone add cell");
            SubTextLabel.gameObject.SetActive(true);
            StoneImage.gameObject.SetActive(false);
            AmountLabel.gameObject.SetActive(false);
            // Pack cells show the store price text instead of a stone amount. The explanation
            // shows how many stones the pack gives.
            SubTextLabel.text = Tier1;
            ExplainLabel.text = string.Format("{0:#,##0}", UpgradeData.FairyStonChargeAmount1) + " " +
                LocalizedString.val(LocalizedString.TextKey.FairyStone);
        }
        if (type == FairyCellType.StoneAdd2)
        {
            // Each pack tier passes its own fixed bonus figure to SetBonus: 100, 400, 1200 and
            // 7000 for tiers 2 to 5.
            SetBonus(100);
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.ChargeFairyStone);

            Debug.Log("set stone add cell");
            SubTextLabel.gameObject.SetActive(true);
            StoneImage.gameObject.SetActive(false);
            AmountLabel.gameObject.SetActive(false);
            SubTextLabel.text = Tier2;
            ExplainLabel.text = string.Format("{0:#,##0}", UpgradeData.FairyStonChargeAmount2) + " " +
                LocalizedString.val(LocalizedString.TextKey.FairyStone);


        }
        if (type == FairyCellType.StoneAdd3)
        {
            SetBonus(400);
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.ChargeFairyStone);

            Debug.Log("set stone add cell");
            SubTextLabel.gameObject.SetActive(true);
            StoneImage.gameObject.SetActive(false);
            AmountLabel.gameObject.SetActive(false);
            SubTextLabel.text = Tier3;
            ExplainLabel.text = string.Format("{0:#,##0}", UpgradeData.FairyStonChargeAmount3) + " " +
                LocalizedString.val(LocalizedString.TextKey.FairyStone);
        }
        if (type == FairyCellType.StoneAdd4)
        {
            SetBonus(1200);
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.ChargeFairyStone);

            Debug.Log("set stone add cell");
            SubTextLabel.gameObject.SetActive(true);
            StoneImage.gameObject.SetActive(false);
            AmountLabel.gameObject.SetActive(false);
            SubTextLabel.text = Tier4;
            ExplainLabel.text = string.Format("{0:#,##0}", UpgradeData.FairyStonChargeAmount4) + " " +
                LocalizedString.val(LocalizedString.TextKey.FairyStone);
        }
        if (type == FairyCellType.StoneAdd5)
        {
            SetBonus(7000);
            TitleLabel.text = LocalizedString.val(LocalizedString.TextKey.ChargeFairyStone);

            Debug.Log("set stone add cell");
            SubTextLabel.gameObject.SetActive(true);
            StoneImage.gameObject.SetActive(false);
            AmountLabel.gameObject.SetActive(false);
            SubTextLabel.text = Tier5;
            ExplainLabel.text = string.Format("{0:#,##0}", UpgradeData.FairyStonChargeAmount5) + " " +
                LocalizedString.val(LocalizedString.TextKey.FairyStone);
        }
    }
    /// <summary>
    /// Sets the balloon inactive, then attaches a local x tween toward 120 that takes 0.5 s with
    /// ease-out and ping-pongs without end. It then writes "Bonus" and the figure on two lines.
    /// </summary>
    public void SetBonus(int bonus){
        BonusBallon.SetActive(false);
        iTween.MoveTo(BonusBallon
                        , iTween.Hash("x", 120f
                                      , "time", 0.5f
                                      , "easetype", iTween.EaseType.easeOutQuad
                                      , "looptype", iTween.LoopType.pingPong
                                      , "islocal", true)
                      );
        BonusText.text = "Bonus\n"+bonus.ToString();
    }

    public void hideBonus(){
        BonusBallon.SetActive(false);
    }

    /// <summary>
    /// Refreshes current from ItemData and returns true when the balance is at least amt. An amt of
    /// 0 always passes.
    /// </summary>
    bool CheckStone(int amt){
		bool flag = false;
		current = ItemData.CurrentFairyStone;
        if (current < amt)
        {
            flag = false;
        }else{
            flag = true;
        }

		return flag;
    }


    /// <summary>
    /// Each type has its own independent if-block, and only the one matching type does anything. A
    /// detected cheat stops every action before any block runs.
    /// </summary>
    public void UseBtnClicked()
    {

        if (SecureControl.isCheating())
        {
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.CheatingDetacted), LocalizedString.val(LocalizedString.TextKey.OK), null);
            return;
        }

        if (type == FairyCellType.SlaveSpeed)
        {
            int lv = GameData.SlaveSpeedLv;
            if (lv < UpgradeData.MaxSlaveSpeedLv)
            {
                // The balance is checked before the popup opens, but stones are only removed if
                // the player picks Yes.
                if (CheckStone(amount))
                {
                    string msg = string.Format(LocalizedString.val(LocalizedString.TextKey.UseFairyStone), amount);
					PopUpControl.Show(string.Empty, msg,LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes), null, () =>
                                      {
                                          ItemData.ReduceFairyStone(amount);
                                          GameData.SlaveSpeedLv += 1;
                                          SoundControl.FairyStones();
                                          SetCell();
                                          BSAnalytics.FairyStoneTracking(BSAnalytics.FairyStoneUsage.Manager_Speed, amount);
                                      });
                }
                else
                {
					PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NotEnoughFairyStone),"OK", null);
                }
                // The button animation fires whenever the level is below max, whether or not the
                // popup was confirmed.
                BtnAnim.SetTrigger("Upgrade");
            }
        }


        if (type == FairyCellType.Bless)
        {
			// A bless can start only while the hero is alive and no bless is already running.
			if (!heroDied() && !GameData.NowBlessTime) 
			{
                // A free bless skips the stone check and the popup. The flag is cleared after the
                // bless starts, so only one use is free.
                if(GameData.freeFairyBless){
                    UseFairyBless();
                    GameData.freeFairyBless = false;
                    return;
                }

                if (CheckStone(amount))
				{
					
					string msg = string.Format(LocalizedString.val(LocalizedString.TextKey.UseFairyStone), amount);
					PopUpControl.Show(string.Empty,msg,LocalizedString.val(LocalizedString.TextKey.No),LocalizedString.val(LocalizedString.TextKey.Yes), null, () =>
					{
						ItemData.ReduceFairyStone(amount);
						UseFairyBless();
						BSAnalytics.FairyStoneTracking(BSAnalytics.FairyStoneUsage.Fairybless,amount);
					});
				}else{
					PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NotEnoughFairyStone),"OK", null);
				}
            }
        }

        if (type == FairyCellType.Gold)
        {
            
            if (CheckStone(amount))
            {
                string msg = LocalizedString.val(LocalizedString.TextKey.GoldPurchase);
				PopUpControl.Show(string.Empty, msg,LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes), null, () =>
                                  {
                                      ItemData.ReduceFairyStone(amount);
                                      // The gold amount is worked out at confirmation time, so it
                                      // uses the deal level current then.
                                      int goldAmt = PurchaseGold;
                                      ItemData.AddGold(goldAmt);
                                      SoundControl.FairyStones();
                                      BtnAnim.SetTrigger("Upgrade");
                                  });
            }else{
				PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NotEnoughFairyStone), "OK", null);
            }
        }

        if (type == FairyCellType.FairyUpgrade)
        {
            if (MaxLv)
            {
                return;
            }

            if (CheckStone(amount))
            {
                
                string msg = string.Format(LocalizedString.val(LocalizedString.TextKey.UseFairyStone), amount);
				PopUpControl.Show(string.Empty, msg,LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes), null, () =>
				{
					ItemData.ReduceFairyStone (amount);
                    int lv = GameData.FairyRewardLv;
                    // Raising the level before SetCell makes the cell reprice from the next array
                    // entry, or switch to the max display.
                    GameData.FairyRewardLv = lv+1;
                    SoundControl.FairyStones();
                    BtnAnim.SetTrigger("Upgrade");
                    SetCell();
				});
            }else{
				PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NotEnoughFairyStone),"OK", null);
            }
        }

        if (type == FairyCellType.AddedFairy)
        {
            if (MaxLv)
            {
                return;
            }

            if (CheckStone(amount))
            {
                string msg = string.Format(LocalizedString.val(LocalizedString.TextKey.UseFairyStone), amount);
				PopUpControl.Show(string.Empty, msg,LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes), null, () =>
				{
					ItemData.ReduceFairyStone (amount);
                    int lv = GameData.AddedFairyLv;
                    GameData.AddedFairyLv = lv + 1;
                    SoundControl.FairyStones();
                    BtnAnim.SetTrigger("Upgrade");
                    SetCell();
				});
            }else{
				PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NotEnoughFairyStone), "OK", null);
            }
        }

        if (type == FairyCellType.StoneAdd1)
        {
            DevLog.Log = "StoneAdd1";
            // Product ids match those read by Tier1–Tier5, so the price shown and the item bought
            // stay paired.
            InAppControl.BuyItem("fairystone_tier");
        }
        if (type == FairyCellType.StoneAdd2)
        {
            DevLog.Log = "StoneAdd2";
            InAppControl.BuyItem("fairystone_tier2");
        }
        if (type == FairyCellType.StoneAdd3)
        {
            DevLog.Log = "StoneAdd3";
            InAppControl.BuyItem("fairystone_tier3");
        }
        if (type == FairyCellType.StoneAdd4)
        {
            DevLog.Log = "StoneAdd4";
            InAppControl.BuyItem("fairystone_tier4");
        }
        if (type == FairyCellType.StoneAdd5)
        {
            DevLog.Log = "StoneAdd5";
            InAppControl.BuyItem("fairystone_tier5");
        }
    }

    /// <summary>
    /// Writes BlessRemainTime before calling setTime because setTime reads the saved value. The
    /// same number is used as the bless duration shown by the countdown. Ends with SetCell to
    /// redraw the cell.
    /// </summary>
    public void UseFairyBless(){
        int effectTime = UpgradeData.FairyBlessEffectAndCooltimeSec;
        GameData.BlessRemainTime = effectTime;
        FairyBlessControl.current.setTime(effectTime);
        BtnAnim.SetTrigger("Upgrade");
        SoundControl.FairyStones();
        SoundControl.FariyBless();
        SetCell();
    }


}
