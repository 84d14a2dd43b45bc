/*
 * Maps each UpgradeTextSort member to its localized string by looking up the member's name in the
 * upgrade text file; a name missing from the key column yields null.
 */
using UnityEngine;

public class UpgradeText : MonoBehaviour
{
    public enum UpgradeTextSort
    {
        FairyAttack,
        HeroEquip,
        MakeEquip,
        HeroEquipEffect,
        DealSkill,
        LvUp,
        DealEffect,
        HeroAttack,
        AttackPoint,
        DragonPotion,
        IncreaseAttack,
        BagLv,
        BagCapacity,
        HeroHp,
        Hp,
        FairyAttackPoint,
        HeroStatus,
    }

    public static string GetUpgradeText(UpgradeTextSort sort)
    {
        return TextParser.GetUpgradeText(sort.ToString());
    }
}
