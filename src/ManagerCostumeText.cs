/*
 * Turns costume types and the two MCText labels into display strings by looking up their enum
 * names in the manager-costume text file.
 */
using UnityEngine;

public class ManagerCostumeText : MonoBehaviour {

    public enum MCText
    {
        nowEquip,
        equip,
    }

    public static string CostumeName(ManagerCostumeData.ManagerCostume cType)
    {
        return TextParser.GetMangerCostumeText(cType.ToString());
    }

    public static string getStr(MCText key)
    {
        return TextParser.GetMangerCostumeText(key.ToString());
    }
}
