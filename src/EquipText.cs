/*
 * Equipment display text, looked up by the enum member's name.
 */
using UnityEngine;

public class EquipText : MonoBehaviour {

    public static string EquipName(EquipData.EquipType heroType)
    {
        return TextParser.GetEquipText(heroType.ToString());
    }
}
