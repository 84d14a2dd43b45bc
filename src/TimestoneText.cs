/*
 * Maps each TimestoneTextSort member to its localized string by looking up the member's name in
 * the time stone text file for the current language. Names must match the key column exactly, so
 * renaming a member changes which row is read, and an unknown name yields null.
 */
using UnityEngine;

public class TimestoneText : MonoBehaviour {

    public enum TimestoneTextSort
    {
        TimeTravelTitle,
        TimeTravelExplain,
        TimeTravelYes,
        TimeTravel,
        TimeTravelStage,
        TimeTravelHeroLV,
        TimeTravelFairy,
        TimeTravelEquip,
        TimeTravelBag,
        TimeTravelTotal,
        AutoItemGetTitle,
        AutoItemGet,
        speedUpTitle,
        recoverTitle,
        helthUpTitle,
        potionCoolTitle,
        dragonpotionUpTitle,
        dragonpotionCoolTitle,
        FairyAttackExplain,
        FairyAttackMaxExplain,
        TimetravelReward,
        TimeTravelShow,
        PercentIncrease,
        IntIncrease,
        HPPotionEffect,
        AttackIncrease,
        Sec,
        DragonPotionEffect,
    }

    public static string GetTimestoneText(TimestoneTextSort sort)
    {
        return TextParser.GetTimestoneText(sort.ToString());
    }
}
