/*
 * Looks up pet display strings in the pet text file, keyed by name. Pet names come from
 * PetData.PetSort member names, while petTextSort covers the variant, effect and summon texts.
 * Both enums share the file's one key column.
 */
using UnityEngine;

public class PetText : MonoBehaviour
{
    /// <summary>
    /// Each member's name must equal a key in column 0 of the pet file; a name with no row returns
    /// null.
    /// </summary>
    public enum petTextSort
    {
        Dragon,
        FairyQueen,
        FlyingDog,
        Ghost,
        Knight,
        Mecanic,
        MiniManager,
        Pig,
        MiniHero,
        Skiny,
        DragonEX,
        FairyQueenEX,
        FlyingDogEX,
        GhostEX,
        KnightEX,
        MecanicEX,
        MiniManagerEX,
        PigEX,
        MiniHeroEX,
        SkinyEX,
        DragonEffect,
        FairyQueenEffect,
        FlyingDogEffect,
        GhostEffect,
        KnightEffect,
        MecanicEffect,
        MiniManagerEffect,
        PigEffect,
        MiniHeroEffect,
        SkinyEffect,
        UpgradePet,
        MinimangerWarrning,
        NowSummon,
        DoSummon,
        WaitSummon,
        BuyPetSlot,
        SummonNewPet,
        NewPet,
    }


    public static string GetPetName(PetData.PetSort petsort)
    {
        return TextParser.GetPetText(petsort.ToString());
    }


    /// <summary>
    /// Takes a raw key for rows that no enum member names; the key must match the file's column 0
    /// exactly.
    /// </summary>
    public static string GetPetText(string key)
    {
        return TextParser.GetPetText(key);
    }

    public static string GetPetText(petTextSort sort)
    {
        return TextParser.GetPetText(sort.ToString());
    }
}
