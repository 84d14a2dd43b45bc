/*
 * Keeps the selected hero equipment as an enum index stored in SaveData under
 * "equipData"/"CurrentEquip", and maps each EquipType to its sprite array assigned in the
 * Inspector. SetCurrentEquip saves the new index and raises EquipUpgradeEvent so listeners can
 * refresh; EquipDataReset writes the index back to zero without raising it. The enum's position
 * also drives the power and critical multipliers and the craft-level check, so the order of the
 * enum values matters to saved data and game balance alike.
 */
using UnityEngine;


public class EquipData : MonoBehaviour
{

    private static readonly string equipDataFileName = "equipData";
    private static readonly string currentEquip_key = "CurrentEquip";

    public delegate void EquipEvent();
    public static event EquipEvent EquipUpgradeEvent;

    /// <summary>
    /// Values are stored and scaled by their integer position, so inserting or reordering entries
    /// changes which equipment existing saves point to and every computed rate.
    /// </summary>
    public enum EquipType { nomal, knight, babyDevil, rabbit, robinHood, rocker, chef, chosun, gunbari, indian, jundea, legendMistake1, legendMistake2, legend, magicGirl, ogong, poseidon, samurai, sick, sluger, spartan, baby, cat, cleaner, worker, prince, whang, blueDragon, primitive, raper, redDragon, savage, goldDragon, darknight, jedai, kingsman, archangel, evil, awakening, mecaHero, darkWarrior, blueKnight, superJelly
    }


    /// <summary>
    /// The arrays are grouped differently from the enum order; only the switch in getHeroSprites
    /// ties each one to its EquipType.
    /// </summary>
    public Sprite[] nomalSprites;
    public Sprite[] knightSprites;
    public Sprite[] babyDevilSprites;
    public Sprite[] robinHoodSprites;
    public Sprite[] rabbitSprites;
    public Sprite[] chefSprites;
    public Sprite[] chosunSprites;
    public Sprite[] gunbariSprites;
    public Sprite[] indianSprites;
    public Sprite[] jundeaSprites;
    public Sprite[] legendSprites;
    public Sprite[] legendMistake1Sprites;
    public Sprite[] legendMistake2Sprites;
    public Sprite[] magicGirlSprites;
    public Sprite[] ogongSprites;
    public Sprite[] poseidonSprites;
    public Sprite[] samuraiSprites;
    public Sprite[] sickSprites;
    public Sprite[] slugerSprites;
    public Sprite[] spartanSprites;

    public Sprite[] archangelSprites;
    public Sprite[] awakeningSprites;
    public Sprite[] blueDragonSprites;
    public Sprite[] goldDragonSprites;
    public Sprite[] primitiveSprites;
    public Sprite[] raperSprites;
    public Sprite[] redDragonSprites;
    public Sprite[] rockerSprites;
    public Sprite[] savageSprites;
    public Sprite[] evilSprites;

    public Sprite[] babySprites;
    public Sprite[] catSprites;
    public Sprite[] cleanerSprites;
    public Sprite[] darknightSprites;
    public Sprite[] jedaiSprites;
    public Sprite[] kingsmanSprites;
    public Sprite[] princeSprites;
    public Sprite[] whangSprites;
    public Sprite[] workerSprites;

    public Sprite[] darkWarriorSprites;
    public Sprite[] mecaHeroSprites;
    public Sprite[] blueKnightSprites;
    public Sprite[] superJellySprites;

    private static EquipData _instance;

    /// <summary>
    /// Returns the EquipData in the scene, or adds one to a new GameObject named GameController
    /// when none exists; the result is cached in _instance.
    /// </summary>
    public static EquipData Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(EquipData)) as EquipData;

                if (!_instance)
                {
                    var obj = new GameObject("GameController");
                    _instance = obj.AddComponent(typeof(EquipData)) as EquipData;
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Resets the selection to index 0, the nomal entry, and saves at once; listeners to
    /// EquipUpgradeEvent are not notified.
    /// </summary>
    public static void EquipDataReset()
    {
        SaveData.data[equipDataFileName][currentEquip_key] = "0";
        SaveData.save();
    }

    /// <summary>
    /// Reads the stored index and casts it to EquipType; a missing key leaves index 0, so a fresh
    /// save starts on nomal.
    /// </summary>
    public EquipType getCurrentEquip()
    {

        int index = 0;

        if (SaveData.data[equipDataFileName][currentEquip_key] != null)
            index = SaveData.data[equipDataFileName][currentEquip_key].AsInt;

        return (EquipType)index;
    }

    /// <summary>
    /// The index is saved as a string, matching the "0" written by EquipDataReset and the AsInt
    /// read in getCurrentEquip.
    /// </summary>
    public void SetCurrentEquip(EquipType equip)
    {

        int index = (int)equip;

        SaveData.data[equipDataFileName][currentEquip_key] = index.ToString();
        SaveData.save();

        if (EquipUpgradeEvent != null)
        {
            EquipUpgradeEvent();
        }

    }

    /// <summary>
    /// Looks up the sprite array for a hero type in a switch with one case per enum value.
    /// </summary>
    public Sprite[] getHeroSprites(EquipData.EquipType heroType)
    {

        // This default is returned when the value matches no case, such as an out-of-range integer
        // cast to EquipType.
        Sprite[] sprites = nomalSprites;

        switch (heroType)
        {
            case EquipData.EquipType.nomal:
                sprites = nomalSprites;
                break;
            case EquipData.EquipType.knight:
                sprites = knightSprites;
                break;
            case EquipData.EquipType.babyDevil:
                sprites = babyDevilSprites;
                break;
            case EquipData.EquipType.robinHood:
                sprites = robinHoodSprites;
                break;
            case EquipData.EquipType.rabbit:
                sprites = rabbitSprites;
                break;
            case EquipData.EquipType.chef:
                sprites = chefSprites;
                break;
            case EquipData.EquipType.chosun:
                sprites = chosunSprites;
                break;
            case EquipData.EquipType.gunbari:
                sprites = gunbariSprites;
                break;
            case EquipData.EquipType.indian:
                sprites = indianSprites;
                break;
            case EquipData.EquipType.jundea:
                sprites = jundeaSprites;
                break;
            case EquipData.EquipType.legend:
                sprites = legendSprites;
                break;
            case EquipData.EquipType.legendMistake1:
                sprites = legendMistake1Sprites;
                break;
            case EquipData.EquipType.legendMistake2:
                sprites = legendMistake2Sprites;
                break;
            case EquipData.EquipType.magicGirl:
                sprites = magicGirlSprites;
                break;
            case EquipData.EquipType.ogong:
                sprites = ogongSprites;
                break;
            case EquipData.EquipType.poseidon:
                sprites = poseidonSprites;
                break;
            case EquipData.EquipType.samurai:
                sprites = samuraiSprites;
                break;
            case EquipData.EquipType.sick:
                sprites = sickSprites;
                break;
            case EquipData.EquipType.sluger:
                sprites = slugerSprites;
                break;
            case EquipData.EquipType.spartan:
                sprites = spartanSprites;
                break;
            case EquipData.EquipType.archangel:
                sprites = archangelSprites;
                break;
            case EquipData.EquipType.awakening:
                sprites = awakeningSprites;
                break;
            case EquipData.EquipType.blueDragon:
                sprites = blueDragonSprites;
                break;
            case EquipData.EquipType.goldDragon:
                sprites = goldDragonSprites;
                break;
            case EquipData.EquipType.primitive:
                sprites = primitiveSprites;
                break;
            case EquipData.EquipType.raper:
                sprites = raperSprites;
                break;
            case EquipData.EquipType.redDragon:
                sprites = redDragonSprites;
                break;
            case EquipData.EquipType.rocker:
                sprites = rockerSprites;
                break;
            case EquipData.EquipType.savage:
                sprites = savageSprites;
                break;
            case EquipData.EquipType.evil:
                sprites = evilSprites;
                break;
            case EquipData.EquipType.baby:
                sprites = babySprites;
                break;
            case EquipData.EquipType.cat:
                sprites = catSprites;
                break;
            case EquipData.EquipType.cleaner:
                sprites = cleanerSprites;
                break;
            case EquipData.EquipType.darknight:
                sprites = darknightSprites;
                break;
            case EquipData.EquipType.jedai:
                sprites = jedaiSprites;
                break;
            case EquipData.EquipType.kingsman:
                sprites = kingsmanSprites;
                break;
            case EquipData.EquipType.prince:
                sprites = princeSprites;
                break;
            case EquipData.EquipType.whang:
                sprites = whangSprites;
                break;
            case EquipData.EquipType.worker:
                sprites = workerSprites;
                break;
            case EquipData.EquipType.darkWarrior:
                sprites = darkWarriorSprites;
                break;
            case EquipData.EquipType.mecaHero:
                sprites = mecaHeroSprites;
                break;
            case EquipData.EquipType.blueKnight:
                sprites = blueKnightSprites;
                break;
            case EquipData.EquipType.superJelly:
                sprites = superJellySprites;
                break;

        }

        return sprites;
    }

    /// <summary>
    /// Each craft level unlocks three more enum positions: at craft level 1 the limit is 1*3-1 = 2,
    /// so indices 0 to 2 return true and index 3 returns false.
    /// </summary>
    public bool CanMakeEquip()
    {
        int currentCraftLv = GameData.currentCraftLv;
        EquipType currentEquip = getCurrentEquip();
        int curIndex = (int)currentEquip;

        bool canMake = true;

        if (currentCraftLv * 3 - 1 < curIndex)
            canMake = false;

        return canMake;
    }

    /// <summary>
    /// Scales UpgradeData.EquipPowerUpRate by the enum position plus one, so nomal gets one step;
    /// with a rate of 0.1, knight at index 1 gives 0.2.
    /// </summary>
    public static float EquipPowerUpRate(EquipType et)
    {

        int index = (int)et + 1;

        return UpgradeData.EquipPowerUpRate * index;
    }

    /// <summary>
    /// Uses the same position-plus-one scaling as EquipPowerUpRate, applied to
    /// UpgradeData.EquipCriticalUp.
    /// </summary>
    public static float EquipCriticalUpRate(EquipType et)
    {

        int index = (int)et + 1;

        return UpgradeData.EquipCriticalUp * index;

    }


}
