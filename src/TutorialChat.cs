/*
 * Shows each tutorial talk at most once per save. A TutorialSort member names both the entry in
 * the tutorial file and a seen flag in SaveData under "tutorial". ChatStart checks that flag,
 * starts a manual panel talk unless told otherwise, and saves the flag at once. A talk therefore
 * counts as seen once it has been started or queued, even if it is never read to the end. The
 * review methods chain onward through end actions and popups.
 */
using UnityEngine;

public class TutorialChat : Conversation
{

    public TutorialSort sort;

    public enum TutorialSort
    {
        FirstTimeLoad,
        itemExplain, dealExplain, itemSellExplain,itemRockExplain, EquipExplain, DragonPotion,
        FairyBless, AskReview1, AskReview1YES, AskReview1NO, AskReview2, AskReview3, AskReview4,EquipSkill,SocialReward, FairyReward, FairyReward2,FairyAttack, AutoSave, DragItem,RowBatteryMode,Ending,Ending2,PetExplain,AutoSaveBS,AutoSaveiOS
    }
    
    public static readonly string FirstTimeLoad_key = "FirstTimeLoad";
    static readonly string FirstTimeLoaded_Key = "FirstTimeLoaded";
    static readonly string tutorial_key = "tutorial";
    static readonly string noFunKey = "noFun";

    /// <summary>
    /// Reads true when nothing was ever saved, unlike Check, which reads false for a missing flag.
    /// The setter stores the bool as a string and saves at once.
    /// </summary>
    public static bool FirstTimeLoaded
    {
        get
        {
            bool noval = true;
            if (SaveData.data[FirstTimeLoad_key][FirstTimeLoaded_Key] != null)
            {
                noval = SaveData.data[FirstTimeLoad_key][FirstTimeLoaded_Key].AsBool;
            }
            return noval;
        }
        set
        {
            SaveData.data[FirstTimeLoad_key][FirstTimeLoaded_Key] = value.ToString();
            SaveData.save();
        }
    }


    static void TutorialEnd(TutorialSort key)
    {
        SaveData.data[tutorial_key][key.ToString()] = true.ToString();
        SaveData.save();
    }

    static bool Check(TutorialSort key)
    {
        bool noval = false;
        if (SaveData.data[tutorial_key][key.ToString()] != null) { noval = SaveData.data[tutorial_key][key.ToString()].AsBool;}
        return noval;
    }

    static void ChatStart(TutorialSort key)
    {
        if (!Check(key))
        {
            CommunicationControl.TalkingStart(TextParser.GetTalkItem(TextParser.tutorialTalkFile, key.ToString()), false);
            TutorialEnd(key);
        }
    }

    static void ChatStart(TutorialSort key,bool auto,System.Action ac)
    {
        if (!Check(key))
        {
            CommunicationControl.TalkingStart(TextParser.GetTalkItem(TextParser.tutorialTalkFile, key.ToString()), auto, ac);
            TutorialEnd(key);
        }
    }
    /// <summary>
    /// With actionMustGo set, an already seen tutorial still runs ac at once, so a flow that
    /// continues inside ac, such as Ending1, is not cut off. The overload without it skips ac along
    /// with the talk.
    /// </summary>
    static void ChatStart(TutorialSort key, bool auto, System.Action ac,bool actionMustGo)
    {
        if (!Check(key))
        {
            CommunicationControl.TalkingStart(TextParser.GetTalkItem(TextParser.tutorialTalkFile, key.ToString()), auto, ac);
            TutorialEnd(key);
        }else
        {
            if (actionMustGo)
            {
                ac.Invoke();
            }
        }
    }

    public static void SocialExplain()
    {
        ChatStart(TutorialSort.SocialReward);
    }

    public static void ItemExplain()
    {
        ChatStart(TutorialSort.itemExplain);
    }

    public static void dealExplain()
    {
        ChatStart(TutorialSort.dealExplain);
    }

    public static void itemSellExplain()
    {
        ChatStart(TutorialSort.itemSellExplain);
    }
    public static void itemRockExplain()
    {
        ChatStart(TutorialSort.itemRockExplain);
    }
    public static void equipExplain()
    {
        ChatStart(TutorialSort.EquipExplain);
    }
    public static void dragonPotion()
    {
        ChatStart(TutorialSort.DragonPotion);
    }

    public static void TimeStone()
    {
        ChatStart(TutorialSort.EquipSkill);
    }
    public static void fairyBless()
    {
        ChatStart(TutorialSort.FairyBless);
        // The flag is set on every call, whether or not the bless talk was already seen.
        GameData.freeFairyBless = true;
    }
    public static void FairyAttack()
    {
        ChatStart(TutorialSort.FairyAttack);
    }


    public static void FairyReward1(System.Action ac)
    {
        ChatStart(TutorialSort.FairyReward,false, ac, true);
    }
    public static void FairyReward2()
    {
        ChatStart(TutorialSort.FairyReward2);
    }

    public static void AutoSave()
    {
        // Only Korean players get this tutorial.
        if(LocalizedString.currentLanguage == LocalizedString.Language.Korean)
        ChatStart(TutorialSort.AutoSave);
    }
    public static void DragItem()
    {
        ChatStart(TutorialSort.DragItem);
    }
    public static void RowBatteryMode()
    {
        ChatStart(TutorialSort.RowBatteryMode);
    }
    /// <summary>
    /// True once Ending1 has started its talk, since the flag is saved at the start.
    /// </summary>
    public static bool EndingShowed
    {
        get
        {
            return Check(TutorialSort.Ending);
        }
    }
    public static void Ending1(System.Action ac)
    {
        ChatStart(TutorialSort.Ending,false, ac, true);
    }
    public static void Ending2(System.Action ac)
    {
        ChatStart(TutorialSort.Ending2, false, ac, true);
    }
    public static void PetExplain()
    {
        ChatStart(TutorialSort.PetExplain);
    }
    public static void AutoSaveiOS()
    {
        if(LocalizedString.currentLanguage == LocalizedString.Language.Korean)
        ChatStart(TutorialSort.AutoSaveiOS);
    }
    public static void AskReview1()
    {
        // The popup opens only through the end action, so if this talk was seen before, neither
        // the talk nor the popup appears.
        ChatStart(TutorialSort.AskReview1,false, PopUpReview1);
    }
    static void PopUpReview1()
    {
        // AskReview1YES and AskReview1NO are passed as the popup's two answer callbacks.
        PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.FunThisGame), LocalizedString.val(LocalizedString.TextKey.Yes), LocalizedString.val(LocalizedString.TextKey.No), AskReview1YES, AskReview1NO);
    }
    public static void AskReview1YES()
    {
        ChatStart(TutorialSort.AskReview1YES,false, ThankMoney);
    }
    static void ThankMoney()
    {
        ItemData.AddFairyStone(100);
        // The 100 in the text is typed separately from the amount added above, so changing one
        // needs the same change to the other.
        string msg = NewsControl.val(NewsControl.NewsText.thankFairyA) + " 100 " + NewsControl.val(NewsControl.NewsText.sendFariyStone);
        CommunicationControl.ShowNews(msg);
    }
    public static void AskReview1NO()
    {
        ChatStart(TutorialSort.AskReview1NO);
        // This flag lives in PlayerPrefsX, not SaveData, and it is what lets AskReview3 run at
        // stage 45.
        PlayerPrefsX.SetBool(noFunKey, true);
    }


    public static void AskReview3()
    {
        if (PlayerPrefsX.GetBool(noFunKey))
        {
            // Only players who answered no to the first question reach this one.
            ChatStart(TutorialSort.AskReview3,false, PopUpReview3);
        }
    }
    static void PopUpReview3()
    {
        PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.FunThisGame), LocalizedString.val(LocalizedString.TextKey.Yes), AskReview3YES);
    }
    public static void AskReview3YES()
    {
        ChatStart(TutorialSort.AskReview1YES, true, ThankMoney3);
    }
    static void ThankMoney3()
    {
        ItemData.AddFairyStone(100);
        string msg = NewsControl.val(NewsControl.NewsText.thankFairyA) + " 100 " + NewsControl.val(NewsControl.NewsText.sendFariyStone);
        CommunicationControl.ShowNews(msg);

        // Runs as an end action, after the talk slot was freed. The news therefore starts now and
        // holds the slot for 14 seconds, and AskReview4 queues behind it. When AskReview4 ends,
        // fairyJokeExplain shows a second news.
        ChatStart(TutorialSort.AskReview4,true, fairyJokeExplain);
    }
    static void fairyJokeExplain()
    {
        string msg = NewsControl.val(NewsControl.NewsText.fairyStoneJoke);
        CommunicationControl.ShowNews(msg);
    }
    public static void AskReview3NO()
    {
        ChatStart(TutorialSort.AskReview1NO);
    }

    public static void AskReview2()
    {
        ChatStart(TutorialSort.AskReview2, true, goReview);
    }

    static void goReview()
    {
        // Only the first button gets an action, reviewGo; the second is given null.
        PopUpControl.Show(LocalizedString.val(LocalizedString.TextKey.ReviewTitle), LocalizedString.val(LocalizedString.TextKey.ReviewContext), LocalizedString.val(LocalizedString.TextKey.GoReview), LocalizedString.val(LocalizedString.TextKey.NextTime), reviewGo, null);
    }

    static void reviewGo()
    {
        SocialControl.GoReview();
        Debug.Log("Review Go");
    }
}
