/*
 * Reads localized text from CSV resource files and returns the cell for the current language. Each
 * Get* method loads its whole file through FileSystem.ReadResourceOriginalFile on every call and
 * scans it with GetStr for the first row whose key matches. GetTalkItem instead collects every row
 * of one conversation key, in file order, into a queue of TalkItems. Both parsers split on
 * newlines and plain commas and skip the first line as a header. They unescape "</>" to a newline
 * and "<.>" to a comma and drop double quotes. The column chosen depends on
 * LocalizedString.currentLanguage at call time.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJSON;
using System.Text;


public class TextParser : MonoBehaviour
{
    public JSONNode converstaionData;
    public static readonly string NomalTalkFile = "Talk - nomal";
    public static readonly string EquipTalkFile = "Talk - equip";
    public static readonly string tutorialTalkFile = "Talk - tutorial";
    public static readonly string TextFile = "Talk - text";
    public static readonly string NewsFile = "Talk - news";
    public static readonly string StoryFile = "Talk - story";
    public static readonly string PetFile = "Talk - pet";
    public static readonly string ItemFile = "Talk - items";
    public static readonly string UpgradeFile = "Talk - upgradeText";
    public static readonly string FairyFile = "Talk - fairyText";
    public static readonly string TimestoneFile = "Talk - timestoneText";
    public static readonly string AccessoryFile = "Talk - accessory";
    public static readonly string EquipTextFile = "Talk - equipText";
    public static readonly string TournamentTextFile = "Talk - tournamentText";
    public static readonly string ManagerCostumeTextFile = "Talk - managerCostume";


    public static readonly string key = "key";
    public static readonly string order = "order";
    public static readonly string talker = "talker";
    public static readonly string side = "side";
    public static readonly string emotion = "emotion";

    public static readonly string kor = "kor";
    public static readonly string eng = "eng";
    public static readonly string jpn = "jpn";
    public static readonly string chi = "chi";



    private static string getCSVData(string fileName)
    {
        return FileSystem.ReadResourceOriginalFile(fileName);
    }


    public static Queue<TalkItem> GetTalkItem(string fileName, string keyStr)
    {
        string allstr = getCSVData(fileName);
        string[] split = allstr.Split(new char[] {'\n'});
        Queue<TalkItem> results = new Queue<TalkItem>();


        // Starts at 1 because the first line is the header row.
        for (int i = 1; i < split.Length; i++)
        {
            string line = split[i];
            // A plain comma split with no quote handling, so a comma inside text must be written
            // as "<.>" in the file; the replace below restores it.
            string[] lineSplit = line.Split(new char[] { ',' });
            // Splitting always yields at least one cell, so column 0 exists even on a blank line.
            // The higher indexes assume the row has every column.
            string key = lineSplit[0];
            if (keyStr == key)
            {
                TalkItem talkItem = new TalkItem();
                // Talk rows hold the key in column 0, the talker in 1 and the side in 2, where "1"
                // means left. The emotion is in 3, and Korean, English, Japanese and Chinese text
                // sit in columns 4 to 7.
                talkItem.talker = Conversation.ParseEnum<Conversation.Talker>(lineSplit[1]);
                bool left = false;
                if (lineSplit[2] == "1")
                    left = true;
                talkItem.left = left;
                talkItem.emotion = Conversation.ParseEnum<Conversation.Emotion>(lineSplit[3]);
                string str = string.Empty;

                // Talk files have extra columns before the text, so the language is mapped to a
                // column here instead of using GetStr's value + 1 rule.
                switch (LocalizedString.currentLanguage)
                {
                    case LocalizedString.Language.English:
                        str = lineSplit[5];
                        break;
                    case LocalizedString.Language.Korean:
                        str = lineSplit[4];
                        break;
                    case LocalizedString.Language.Japaness:
                        str = lineSplit[6];
                        break;
                    case LocalizedString.Language.Chiness:
                        str = lineSplit[7];
                        break;
                    default:
                        break;
                }

                str = str.Replace("</>", "\n");
                str = str.Replace("<.>", ",");
                // Every double quote is removed, so a line cannot show a literal quote.
                str = str.Replace("\"", string.Empty);
                talkItem.talk = str;
                results.Enqueue(talkItem);
            }
        }

        return results;
    }

    public static string GetText(string key)
    {
        string allstr = getCSVData(TextFile);
     return GetStr(allstr, key);
    }

    public static string GetPetText(string key)
    {
        string allstr = getCSVData(PetFile);
        return GetStr(allstr, key);
    }

    public static string GetFairyText(string key)
    {
        string allstr = getCSVData(FairyFile);
        return GetStr(allstr, key);
    }

    public static string GetTimestoneText(string key)
    {
        string allstr = getCSVData(TimestoneFile);
        return GetStr(allstr, key);
    }

    public static string GetUpgradeText(string key)
    {
        string allstr = getCSVData(UpgradeFile);
        return GetStr(allstr, key);
    }

    public static string GetItemName(string key)
    {
        string allstr = getCSVData(ItemFile);
        return GetStr(allstr, key);
    }

    public static string GetNews(string key)
    {
        string allstr = getCSVData(NewsFile);
        return GetStr(allstr, key);
    }

    public static string GetAccessoryText(string key)
    {
        string allstr = getCSVData(AccessoryFile);
        return GetStr(allstr, key);
    }

    public static string GetEquipText(string key)
    {
        string allstr = getCSVData(EquipTextFile);
        return GetStr(allstr, key);
    }

    public static string GetTournamentText(string key)
    {
        string allstr = getCSVData(TournamentTextFile);
        return GetStr(allstr, key);
    }

    private static string GetStr(string  data , string key)
    {
        // These files hold the key in column 0, followed by one column per language in Language
        // enum order.
        string[] split = data.Split(new char[] { '\n' });
        string results = null;

        for (int i = 1; i < split.Length; i++)
        {
            string line = split[i];
            string[] lineSplit = line.Split(new char[] { ',' });
            string keyStr = lineSplit[0];
            if (keyStr == key)
            {
                // Example: English (1) reads column 2 and Chiness (3) reads column 4.
                int num = ((int)LocalizedString.currentLanguage) + 1;
                results = lineSplit[num];
                results = results.Replace("</>", "\n");
                results = results.Replace("\"", string.Empty);
                results = results.Replace("<.>", ",");
                // Returns on the first match, so a later row with the same key is never read.
                return results;
            }
        }

        // Stays null when no row matches.
        return results;
    }

    /// <summary>
    /// Concatenates the strings in array order; an empty array gives an empty string.
    /// </summary>
    public static string AppendString(string[] strs)
    {

        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < strs.Length; i++)
        {
            sb.Append(strs[i]);
        }

        return sb.ToString();
    }

    public static string GetMangerCostumeText(string key)
    {
        string allstr = getCSVData(ManagerCostumeTextFile);
        return GetStr(allstr, key);
    }
}
