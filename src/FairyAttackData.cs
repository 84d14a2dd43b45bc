/*
 * Static fairy attack values: two levels stored AES-encrypted in SaveData under "FairyData", plus
 * the attack, upgrade cost and fairy count derived from them. Both setters encrypt, save and raise
 * the same FairyAddedAttackLvChangeEvent.
 */
using UnityEngine;

public class FairyAttackData : MonoBehaviour
{


    private static int GoldAmount = 100;
    private static long FairyAttackBase = 10;
    public static readonly string FairyDataKey = "FairyData";
    public static readonly string FairyAttackLv_key = "FairyAttackLv";

    public static float baseAddedAttack = 1;
    public static int AddedAttackMaxLv = 150;
    private static int AddedAttackAmount = 5;


    public static readonly string FairyAddedAttackLv_key = "FairyAddedAttackLv";

    public delegate void FairyAttackDataEvent();
    public static event FairyAttackDataEvent FairyAddedAttackLvChangeEvent;

    /// <summary>
    /// A missing or empty value reads as level 1; otherwise the decrypted text is parsed with
    /// int.Parse.
    /// </summary>
    public static int FairyAttackLv
    {

        get
        {
            string encryptedLv = SaveData.data[FairyDataKey][FairyAttackLv_key].Value;
            int level = 1;

            if (string.IsNullOrEmpty(encryptedLv))
            {

                level = 1;

            }
            else
            {

                string levelText = AES.Decrypt(encryptedLv, AES.aesKey);
                level = int.Parse(levelText);
            }


            return level;

        }
        set
        {

            string encryptedLv = AES.Encrypt(value.ToString(), AES.aesKey);
            SaveData.data[FairyDataKey][FairyAttackLv_key] = encryptedLv;
            SaveData.save();

            if (FairyAddedAttackLvChangeEvent != null)
            {
                FairyAddedAttackLvChangeEvent();
            }
        }

    }

    public static long FairyAttackPoint
    {
        get
        {
            // Level 1 gives 10; level 3 adds (int)5.5 and (int)6.0 for 21, then scales by
            // FairyAddedAttack.
            long attack = FairyAttackBase;

            // The loop condition reads FairyAttackLv, and so decrypts it, on every pass.
            for (int i = 1; i < FairyAttackLv; i++)
            {
                attack += (long)((10 + i) * 0.5f);
            }

            attack = (long)(attack * FairyAddedAttack);

            if (PetData.CheckEquipedPet(PetData.PetSort.FairyQueen))
            {
                // With FairyQueen equipped, this adds the hero's attack times the pet percent
                // minus one.
                attack = (long)(attack + HeroControl.current.AttackPoint * (PetData.AcualPetEffectPercent(PetData.PetSort.FairyQueen) - 1f));
            }

            return attack;
        }
    }

    /// <summary>
    /// Gives the gain of the next level, matching the next step of the FairyAttackPoint loop: level
    /// 3 gives (int)6.5 = 6.
    /// </summary>
    public static int NextFairyAttack
    {

        get
        {
            return (int)((10 + FairyAttackLv) * 0.5f);
        }
    }

    /// <summary>
    /// FiredFairyCount lives only in this static field and is not saved.
    /// </summary>
    public static int LeftFairycount
    {
        get
        {
            return GameData.FairyCount + GameData.AddedFairyCount - FiredFairyCount;
        }
    }

    /// <summary>
    /// Cost is 100 plus the truncated i*i/2 for each lower level: level 3 gives 100 + 0 + 0 + 2 =
    /// 102.
    /// </summary>
    public static long FairyAttackUpgradeAmount
    {
        get
        {
            long amount = GoldAmount;

            for (int i = 0; i < FairyAttackLv; i++)
            {
                amount += (long)(i * i * 0.5f);
            }

            return amount;
        }
    }

    public static int FairyAddedAttackLv
    {
        get
        {
            string encryptedLv = SaveData.data[FairyDataKey][FairyAddedAttackLv_key].Value;
            int level = 1;

            if (string.IsNullOrEmpty(encryptedLv))
            {

                level = 1;

            }
            else
            {

                string levelText = AES.Decrypt(encryptedLv, AES.aesKey);
                level = int.Parse(levelText);
            }


            return level;
        }
        set
        {

            string encryptedLv = AES.Encrypt(value.ToString(), AES.aesKey);
            SaveData.data[FairyDataKey][FairyAddedAttackLv_key] = encryptedLv;
            SaveData.save();

            if (FairyAddedAttackLvChangeEvent != null)
            {
                FairyAddedAttackLvChangeEvent();
            }
        }
    }

    public static float FairyAddedAttack
    {
        get
        {
            return FairyAddedAttackLv * baseAddedAttack;
        }
    }

    /// <summary>
    /// Level 1 costs 5 time stones, and each further level adds one.
    /// </summary>
    public static int FairyAddedAttackTimeStoneAmount
    {
        get
        {
            return AddedAttackAmount + FairyAddedAttackLv - 1;
        }
    }

    public static int FiredFairyCount = 0;


}
