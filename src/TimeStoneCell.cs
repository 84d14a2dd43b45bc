/*
 * One row of the time-stone upgrade panel. Setting reads the current level, effect and stone cost
 * of the upgrade that upgradeSort selects, fills the title, description and cost or max-level
 * labels, and then tints the button by whether the owned time stones cover the cost.
 * UpgradeBtnClicked spends that cost, raises the matching level by one and calls Setting again to
 * redraw the row. upgradeAmount and isMaxLv are written only by Setting, so a click acts on the
 * values from the last refresh. While enabled, the row also redraws whenever ItemData.ItemAdded
 * fires. Spending goes through ReduceItem, which also refreshes the panel total through
 * TimeStoneControl.current.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TimeStoneCell : MonoBehaviour
{
    public Text Title;
    public Text Explin;
    public Text AmountText;
    public Text SubText;
    public GameObject StoneImage;
    public Image icon;
    public Image BtnImage;
    [HideInInspector]
    public Sprite iconImage;
    /// <summary>
    /// Chooses which branch of Setting and UpgradeBtnClicked this row runs. A value that matches
    /// none of the branches leaves every label untouched.
    /// </summary>
    public TimeStoneControl.TimeStoneUpgradeSort upgradeSort;
    /// <summary>
    /// The ready tint is used when the owned stones reach upgradeAmount, and the not-ready tint
    /// when they are below it.
    /// </summary>
    public Color itemReadyColor;
    public Color itemNotReadyColor;
    /// <summary>
    /// Stone cost of the next level, cached by Setting. ReduceItem deducts this same amount, so the
    /// charge is the cost the row showed.
    /// </summary>
    private int upgradeAmount;
    /// <summary>
    /// Receives the "Upgrade" trigger from ReduceItem after each paid upgrade.
    /// </summary>
    public Animator BtnAnim;
    /// <summary>
    /// True when the last Setting found the level at or above its cap. While it is true,
    /// UpgradeBtnClicked does nothing at all.
    /// </summary>
    private bool isMaxLv;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnEnable()
    {
        // The handler is added only while the row is enabled and is removed in OnDisable, so a
        // hidden row is not redrawn from the static event.
        ItemData.ItemAdded += ItemAddEvent;
    }

    void OnDisable()
    {
        ItemData.ItemAdded -= ItemAddEvent;
    }

    void ItemAddEvent(string item)
    {
        // The item name is ignored, so a change to any item, not just time stones, triggers a full
        // redraw.
        Setting();
    }

    private void CheckItemBtn()
    {
        // Equal counts count as ready, which matches the <= check in UpgradeBtnClicked. For
        // example, a cost of 5 with 5 stones is ready, and with 4 stones it is not.
        if (currentStone < upgradeAmount)
        {
            BtnImage.color = itemNotReadyColor;
        }
        else
        {
            BtnImage.color = itemReadyColor;
        }
    }

    /// <summary>
    /// Read from ItemData on every access, keyed by the TimeStone enum name, so it reflects
    /// spending straight away.
    /// </summary>
    int currentStone
    {
        get
        {
            return ItemData.Instance.getOwnedItemCount(ItemData.ItemSort.TimeStone.ToString());
        }
    }

    public void Setting()
    {
        icon.sprite = iconImage;

        // Each branch follows the same steps: read the level, compute the shown current and next
        // effect, and cache the cost. It then either shows the max-level label and hides the cost,
        // or shows the cost and a current-to-next description.
        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.speedUp)
        {
            int lv = TimeStoneData.SpeedLv;
            // AddedSpeed is a multiplier. For example, 1.25 gives an effect of 25, and nextEffect
            // adds one TimeStoneSpeedUpBase step to that.
            int effect = Mathf.RoundToInt((TimeStoneData.AddedSpeed - 1f) * 100f);
            int nextEffect = effect + UpgradeData.TimeStoneSpeedUpBase;
            string title = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.speedUpTitle);
            Title.text = title;
            upgradeAmount = TimeStoneData.SpeedUpgradeAmountTimeStone;

            // Because the comparison is >=, a level above the cap is also treated as maxed.
            if (lv >= UpgradeData.TimeStoneSpeedUpMax)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxSpeed);
                Explin.text = title + " " + effect.ToString() + "%";
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();

                // The PercentIncrease template receives effect and nextEffect as its first and
                // second format arguments.
                Explin.text = title + " " + string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.PercentIncrease),
                    effect.ToString(), nextEffect.ToString());
            }
        }

        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.health)
        {
            int lv = TimeStoneData.HpUpSkillPer_lv;
            int effect = Mathf.RoundToInt((TimeStoneData.HpUpSkillPer - 1f) * 100f);
            // Unlike the speed row, the next value comes from the level rather than from effect.
            // For example, lv 2 with a base of 5 gives 15, whatever HpUpSkillPer currently rounds
            // to.
            int nextEffect = (lv + 1) * UpgradeData.TimeStoneHpUpBase;
            string title = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.helthUpTitle);
            Title.text = title;
            upgradeAmount = TimeStoneData.HpUpSkillUpStoneAmount;

            if (lv >= UpgradeData.TimeStoneHpUpMax)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                Explin.text = title + " " + effect.ToString() + "%";
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();
                Explin.text = title + " " +
                    string.Format(
                        TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.PercentIncrease),
                        effect.ToString(),
                        nextEffect.ToString());
            }
        }

        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.recover)
        {
            int lv = TimeStoneData.RecoverHpPerSec_lv;
            // Recovery is a plain integer, so neither the max-level text nor the IntIncrease text
            // gets a percent sign here.
            int effect = TimeStoneData.RecoverHpPerSec;
            int nextEffect = effect + UpgradeData.TimeStoneRecoverUpBase;
            string title = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.recoverTitle);
            Title.text = title;
            upgradeAmount = TimeStoneData.RecoverHpPerSecUpAmount;
            if (lv >= UpgradeData.TimeStoneRecoverMax)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                Explin.text = title + " " + effect.ToString();
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();
                Explin.text = title + " " +
                    string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.IntIncrease),
                        effect.ToString(), nextEffect.ToString());
            }
        }

        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.potion_cooltime)
        {
            int lv = TimeStoneData.PotionReduceCoolTime_lv;
            // The shown value is the remaining cooldown. For example, a basic 30 minus a reduction
            // of 6 shows 24, and the next level shows 24 minus one reduce step.
            int effect = UpgradeData.PotionBasicCoolTime - TimeStoneData.PotionReduceCoolTime;
            int nextEffect = effect - UpgradeData.TimeStonePotionCoolTimeReduceBase;
            string title = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.potionCoolTitle);
            Title.text = title;
            upgradeAmount = TimeStoneData.PotionCooltimeStoneAmount;
            if (lv >= UpgradeData.TimeStonePotionCoolTimeReduceMax)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                Explin.text = title + " " + effect.ToString();
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();
                // This description uses only the HPPotionEffect template, without the title prefix
                // that the speed, health and recover rows add.
                Explin.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.HPPotionEffect),
                    effect.ToString(), nextEffect.ToString());
            }
        }

        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.dragonpotion)
        {
            int lv = TimeStoneData.currentDragonPotionLv;
            // Uses the same percent conversion as the speed row, so a multiplier of 1.3 shows 30.
            int effect = Mathf.RoundToInt((TimeStoneData.DragonPotionPowerUpEffect - 1f) * 100f);
            int nextEffect = effect + UpgradeData.TimeStoneDragonPotionEffectUpBase;
            string title = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.dragonpotionUpTitle);
            Title.text = title;
            upgradeAmount = TimeStoneData.DragonPotionUpgradeCost;

            if (lv >= UpgradeData.TimeStoneDragonPotionEffectUpMax)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                Explin.text = title + " " + effect.ToString() + "%";
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();
                Explin.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.AttackIncrease),
                    effect.ToString(), nextEffect.ToString());
            }
        }

        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.dragonpotion_cooltime)
        {
            int lv = TimeStoneData.DragonPotionReduceCoolTime_lv;
            // Counted down like the potion cooldown row. Here the max-level text appends the Sec
            // text after the number.
            int effect = UpgradeData.DragonPotionCoolTime - TimeStoneData.DragonPotionReduceCoolTime;
            int nextEffect = effect - UpgradeData.TimeStoneDragonPotionCoolTimeReduceBase;
            string title = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.dragonpotionCoolTitle);
            Title.text = title;
            upgradeAmount = TimeStoneData.DragonPotionCooltimeStoneAmount;

            if (lv >= UpgradeData.TimeStoneDragonPotionCoolTimeReduceMax)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                Explin.text = title + " " + effect.ToString() + TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.Sec);
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();
                Explin.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.DragonPotionEffect),
                    effect.ToString(), nextEffect.ToString());
            }
        }

        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.fairyAttack)
        {
            int lv = FairyAttackData.FairyAddedAttackLv;
            // Rounded like the other rows, so a float just under a step (1.1499999) shows as 15.
            int effect = Mathf.RoundToInt(((FairyAttackData.FairyAddedAttack) - 1) * 100);
            // The step comes from baseAddedAttack, also converted to percent, so for example 0.05
            // adds 5.
            int nextEffect = effect + Mathf.RoundToInt(FairyAttackData.baseAddedAttack * 100);
            // The title comes from UpgradeText rather than TimestoneText, and the level, cap and
            // cost come from FairyAttackData.
            string title = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.FairyAttack);
            Title.text = title;
            upgradeAmount = FairyAttackData.FairyAddedAttackTimeStoneAmount;

            if (lv >= FairyAttackData.AddedAttackMaxLv)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                string explain = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.FairyAttackMaxExplain);
                // At max level only the first format argument is filled, with the integer effect.
                Explin.text = string.Format(explain, effect);
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();
                string explain = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.FairyAttackExplain);
                Explin.text = string.Format(explain, effect, nextEffect);
            }
        }

        if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.fingerProtect)
        {
            int lv = TimeStoneData.FingerProtectLv;
            string title = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.AutoItemGetTitle);
            Title.text = title;
            // Both the current and the next value come ready-made from TimeStoneData, so no
            // arithmetic happens in this branch.
            int effect = TimeStoneData.FingerProtectEffect;
            int nextEffect = TimeStoneData.FingerProtectNextEffect;
            upgradeAmount = TimeStoneData.FingerProtectLvUpAmount;

            if(lv >= UpgradeData.TimeStoneFingerProtectMaxLv)
            {
                isMaxLv = true;
                SubText.gameObject.SetActive(true);
                StoneImage.SetActive(false);
                AmountText.gameObject.SetActive(false);
                SubText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
                string explain = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.AutoItemGet);
                Explin.text = string.Format(explain, effect);
            }
            else
            {
                isMaxLv = false;
                SubText.gameObject.SetActive(false);
                StoneImage.SetActive(true);
                AmountText.gameObject.SetActive(true);
                AmountText.text = upgradeAmount.ToString();
                // Below the cap, the NextEffect text is appended, so the combined template
                // receives both effect and nextEffect.
                string explain = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.AutoItemGet) + " " + LocalizedString.val(LocalizedString.TextKey.NextEffect);
                Explin.text = string.Format(explain, effect, nextEffect);
            }
        }
        // Runs for every row, maxed ones included, because each branch still sets upgradeAmount.
        CheckItemBtn();
    }

    public void UpgradeBtnClicked()
    {
        // isMaxLv and upgradeAmount come from the last Setting call, so Setting must have run
        // before a click.
        if (!isMaxLv)
        {
            // If the stones fall short, no level changes, but the Setting call below still redraws
            // the row.
            if (upgradeAmount <= currentStone)
            {
                if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.speedUp)
                {
                    int lv = TimeStoneData.SpeedLv;
                    // Each branch only raises the stored level. The new effect and cost are read
                    // back from the data classes by the Setting call that follows.
                    TimeStoneData.SpeedLv = lv + 1;
                    SoundControl.FairyStones();
                    // ReduceItem runs after the level change and charges upgradeAmount, which is
                    // still the cost shown before the click.
                    ReduceItem();
                }
                if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.health)
                {
                    int lv = TimeStoneData.HpUpSkillPer_lv;
                    TimeStoneData.HpUpSkillPer_lv = lv + 1;
                    SoundControl.FairyStones();
                    ReduceItem();
                }
                if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.recover)
                {
                    int lv = TimeStoneData.RecoverHpPerSec_lv;
                    TimeStoneData.RecoverHpPerSec_lv = lv + 1;
                    SoundControl.FairyStones();
                    ReduceItem();
                }
                if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.potion_cooltime)
                {
                    int lv = TimeStoneData.PotionReduceCoolTime_lv;                    
                    TimeStoneData.PotionReduceCoolTime_lv = lv + 1;
                    SoundControl.FairyStones();
                    ReduceItem();
                }
                if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.dragonpotion)
                {
                    int lv = TimeStoneData.currentDragonPotionLv;                    
                    TimeStoneData.currentDragonPotionLv = lv + 1;
                    SoundControl.FairyStones();
                    ReduceItem();
                }
                if (upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.dragonpotion_cooltime)
                {
                    int lv = TimeStoneData.DragonPotionReduceCoolTime_lv;
                    TimeStoneData.DragonPotionReduceCoolTime_lv = lv + 1;
                    SoundControl.FairyStones();
                    ReduceItem();
                }

                if(upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.fairyAttack)
                {
                    int lv = FairyAttackData.FairyAddedAttackLv;
                    FairyAttackData.FairyAddedAttackLv = lv + 1;
                    SoundControl.FairyStones();
                    ReduceItem();
                }

                if(upgradeSort == TimeStoneControl.TimeStoneUpgradeSort.fingerProtect)
                {
                    int lv = TimeStoneData.FingerProtectLv;
                    TimeStoneData.FingerProtectLv = lv + 1;
                    SoundControl.FairyStones();
                    ReduceItem();
                }
            }
            // Redraws after both a successful upgrade and a refused one. At max level nothing in
            // this method runs, including this call.
            Setting();
        }
    }

    void ReduceItem()
    {
        // The cost is removed by passing a negative amount to addItem.
        ItemData.Instance.addItem(-upgradeAmount, ItemData.ItemSort.TimeStone.ToString());
        // Depends on a TimeStoneControl having run Awake so that current is set. setTimeStone
        // ignores its string argument.
        TimeStoneControl.current.setTimeStone(string.Empty);
        BtnAnim.SetTrigger("Upgrade");
    }
}
