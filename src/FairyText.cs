/*
 * Fairy lines read from TextParser, keyed by each FairyTextSort member's name, so names must match
 * the file.
 */
using UnityEngine;

public class FairyText : MonoBehaviour {

    public enum FairyTextSort
    {
        Scream,FairyTalk1,FairyTalk2,FairyTalk3,FairyTalk4,FairyTalk5,FairyTalk6,Scream2,Scream3,Scream4,Scream5
    }
    public static string GetFairyText(FairyTextSort sort)
    {
        return TextParser.GetFairyText(sort.ToString());
    }
}
