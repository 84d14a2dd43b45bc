/*
 * Time-travel dialog. Past stage 100, a button opens a paused, scaled-in window listing the time
 * stones a reset would award. Confirming closes the window, resets progress, and then credits
 * those stones. The reward is computed once when the window opens and kept in addedTimestone for
 * the later steps. Opening is blocked while either subscribed event reports a fairy-gold pickup or
 * an equipment change in progress, and the reset runs as a timed chain of Invoke calls after the
 * 0.3 second close tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeTravel : MonoBehaviour
{
    public Text Bonus1;
    public Text Bonus2;
    public Text Bonus3;
    public Text Bonus4;
    public Text Bonus5;
    public Text Total;
    public Text TimetravelTitle;
    public Text TimeTravelExplain;
    public Text TimeTravelExplainGoBtnText;
    public Text TImeTravelExplainStopBtnText;
    public Text TimetravelTitleBtn;
    public Text TimeTravelExplainBtn;
    public Text TimeTravelGoBtn;

    public GameObject TimeTravelUI;
    private int addedTimestone;
    /// <summary>
    /// Busy flags set by the fairy-gold and equip-change events, and cleared on every enable and
    /// disable.
    /// </summary>
    private bool NowGetFairyCoin;
    private bool NowEquipChange;

    void Start()
    {
        SetBtnText();
        LanguageSelect.languageChangeEvent += SetBtnText;
    }

    void OnDestroy()
    {
        LanguageSelect.languageChangeEvent -= SetBtnText;
    }

    void SetBtnText()
    {
        Debug.Log("setBtnText");
        TimetravelTitleBtn.text = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelTitle);
        TimeTravelExplainBtn.text = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelExplain);
        TimeTravelGoBtn.text = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelYes);
        TimeTravelExplainGoBtnText.text = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelYes);
        TImeTravelExplainStopBtnText.text = LocalizedString.val(LocalizedString.TextKey.No);
    }

    void OnEnable()
    {
        NowGetFairyCoin = false;
        NowEquipChange = false;
        FariyRewardControl.getFairyGoldEvent += getFairyGold;
        EquipUpgradeCell.equipChangeEvent += equipChangeMotion;
    }

    void OnDisable()
    {
        NowGetFairyCoin = false;
        NowEquipChange = false;
        FariyRewardControl.getFairyGoldEvent -= getFairyGold;
        EquipUpgradeCell.equipChangeEvent -= equipChangeMotion;
    }

    void getFairyGold(bool get)
    {
        NowGetFairyCoin = get;
    }

    void equipChangeMotion(bool change)
    {
        NowEquipChange = change;
    }


    public void BtnClicked()
    {
        int stage = (int)GameData.CurrentStage;

        // At stage 100 or below, only an info popup appears. Above it, a click made while either
        // busy flag is set does nothing.
        if (stage > 100)
        {
            if (!NowEquipChange && !NowGetFairyCoin)
            {
                ShowUIView(true);
            }
        }
        else
        {
            PopUpControl.Show(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelTitle),
                TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravel), LocalizedString.val(LocalizedString.TextKey.OK), null);
        }
    }

    void ShowUIView(bool show)
    {
        Vector3 scale = Vector3.zero;
        iTween.EaseType ease = iTween.EaseType.linear;
        // Reset to 1 on every call so that closing resumes the game. Showing then pauses it with
        // 0, and the tween passes ignoretimescale so the window still animates while paused.
        Time.timeScale = 1f;

        if (show)
        {
            TimeTravelUI.SetActive(true);
            Settting();
            scale = Vector3.one;
            ease = iTween.EaseType.easeOutBack;
            Time.timeScale = 0f;
        }

        // Stops any tween already running on the window, so only the new scale tween drives it.
        iTween.Stop(TimeTravelUI);
        iTween.ScaleTo(TimeTravelUI, iTween.Hash("scale", scale, "time", 0.3f, "easetype", ease, "ignoretimescale", true));
    }

    void Settting()
    {
        TimetravelTitle.text = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelTitle);
        TimeTravelExplain.text = TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelShow);

        // per grows by 0.001 for each stage past 100 and is added to every factor below. For
        // example, stage 200 gives 0.1, so fromStage is 200 × 0.6 = 120.
        float per = (((int)GameData.CurrentStage - 100)) * 0.001f;

        int fromEquip = (int)((int)EquipData.Instance.getCurrentEquip() * (5 + per));
        int fromStage = (int)((int)GameData.CurrentStage * (0.5f + per));
        // Each product is truncated by the int cast, so for example hero HP level 57 at a factor
        // of 0.2 gives 11.
        int fromHeroUp1 = (int)(GameData.HeroHpLv * (0.1f + per));
        int fromHeroUp2 = (int)(GameData.HeroAttackLV * (0.1f + per));
        int fromHeroLv = fromHeroUp1 + fromHeroUp2;
        int fromBag = (int)(ItemData.Instance.currentBagLv() * (0.1f + per));
        int fromFairy = (int)(FairyAttackData.FairyAttackLv * (0.1f + per));

        addedTimestone = fromEquip + fromStage + fromHeroLv + fromBag + fromFairy;

        Bonus1.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelStage), fromStage);
        Bonus2.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelEquip), fromEquip);
        Bonus3.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelHeroLV), fromHeroLv);
        Bonus4.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelFairy), fromFairy);
        Bonus5.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelBag), fromBag);
        Total.text = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimeTravelTotal), addedTimestone);
    }

    public void CancelBtn()
    {
        ShowUIView(false);
        // The delay matches the 0.3 second close tween. Invoke runs in scaled time, which
        // ShowUIView has just set back to 1.
        Invoke("DeactiveTimeTravelUI", 0.3f);
    }

    public void GoBtn()
    {
        ShowUIView(false);
        Invoke("ResetData", 0.3f);
    }

    void DeactiveTimeTravelUI()
    {
        TimeTravelUI.SetActive(false);
    }

    void ResetData()
    {
        TimeTravelUI.SetActive(false);

        int totalTimeTravel = TimeStoneData.TimeTravelTime;
        TimeStoneData.TimeTravelTime = totalTimeTravel + 1;

        BSAnalytics.TimeTrevel(addedTimestone);

        // The chain runs in this order: stage reset now, data wipe at 1 s, stone credit at 2 s,
        // then news and server save at 5 s. This means the reward is added after the wipe.
        Invoke("ShowNews", 5f);
        StageControl.TimeTravel();
        Invoke("DataDelete", 1f);
        Invoke("AddTimeStone", 2f);
    }

    void AddTimeStone()
    {
        // Adds the value computed in Settting when the window opened, not a fresh calculation.
        ItemData.Instance.addItem(addedTimestone, ItemData.ItemSort.TimeStone.ToString());
    }

    void ShowNews()
    {
        string anothernews = string.Format(TimestoneText.GetTimestoneText(TimestoneText.TimestoneTextSort.TimetravelReward),
            addedTimestone.ToString());
        CommunicationControl.ShowNews(anothernews);
        BackupData.SavedataToBSServer();
    }

    void DataDelete()
    {
        ItemThrowPool.ItemReset();
        EquipData.EquipDataReset();
        GameData.GameDataReset();
        StageControl.TimeTravel();

        int count = System.Enum.GetNames(typeof(ItemData.ItemSort)).Length;
        // The loop starts at 1, so enum value 0 is not reduced, and each other sort loses a fixed
        // 1,000,000.
        for (int i = 1; i < count; i++)
        {
            ItemData.ItemSort sort = (ItemData.ItemSort)i;
            ItemData.Instance.addItem(-1000000, sort.ToString());
        }
        // Gold is lowered through ReduceGold by a fixed amount rather than through the item loop,
        // and the bag level then returns to 1.
        ItemData.ReduceGold(1200000000);
        ItemData.Instance.SetBagLv(1);
    }
}
