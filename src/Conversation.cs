/*
 * Holds one spoken line and builds lines in the current language. TalkItem is the unit that
 * CommunicationControl's queues carry, and Talk fills one from four language variants. NomalTalk
 * reads routine lines from TextParser and sends them as balloon chat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TalkItem
{
    public Conversation.Talker talker;
    public Conversation.Emotion emotion;
    public bool left;
    public string talk;
}

public class Conversation : MonoBehaviour {

    public enum Emotion
    {
        /// <summary>
        /// Order matters: each member's number indexes the portrait sprite arrays.
        /// </summary>
        Nomal, Suprise, Angry, Scared
    }

    public enum Talker
    {
        Hero, Slave, Master, Enemy
    }

    private static Conversation _instance;

    /// <summary>
    /// Finds a Conversation already in the scene, which may be a subclass, or else creates a
    /// GameObject holding a new one, then caches it. Unity's bool check makes a destroyed instance
    /// be looked up again.
    /// </summary>
    public static Conversation Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(Conversation)) as Conversation;

                if (!_instance)
                {
                    var obj = new GameObject { name = "Conversation" };
                    _instance = obj.AddComponent(typeof(Conversation)) as Conversation;
                }
            }
            return _instance;
        }
    }
    
    public static T ParseEnum<T>(string value)
    {
        // Matching ignores case, and a name that matches no member throws ArgumentException.
        return (T)System.Enum.Parse(typeof(T), value, true);
    }

    public TalkItem Talk(string kor,string eng,string jpn,string chi, Conversation.Talker talker, bool left, Conversation.Emotion emotion)
    {
        TalkItem item = new TalkItem();
        // A language outside these four leaves talk null.
        switch (LocalizedString.currentLanguage)
        {
            case LocalizedString.Language.English:
                item.talk = eng; break;
            case LocalizedString.Language.Korean:
                item.talk = kor; break;
            case LocalizedString.Language.Japaness:
                item.talk = jpn; break;
            case LocalizedString.Language.Chiness:
                item.talk = chi; break;
        }
        item.talker = talker;
        item.emotion = emotion;
        item.left = left;
        return item;
    }
}

public class NomalTalk : Conversation
{
    void Start()
    {

    }
    void Update()
    {
    }

    static Queue<TalkItem> theBagIsFull
    {
        get
        {
            return TextParser.GetTalkItem(TextParser.NomalTalkFile, "theBagIsFull");
        }
    }
    static Queue<TalkItem> theBagIsFull1
    {
        get
        {
            return TextParser.GetTalkItem(TextParser.NomalTalkFile, "theBagIsFull1");
        }
    }
    /// <summary>
    /// Each property read builds a fresh queue, and one Chance(50) check picks between the two bag
    /// lines.
    /// </summary>
    public static void BackIsFull()
    {
        if (ChanceCalculate.Chance(50))
        {
            CommunicationControl.ChatStart(theBagIsFull);
        }
        else
        {
            CommunicationControl.ChatStart(theBagIsFull1);
        }
    }

    static Queue<TalkItem> HeroDie1
    {
        get
        {
            return TextParser.GetTalkItem(TextParser.NomalTalkFile, "heroDie");
        }
    }
    static Queue<TalkItem> HeroDie2
    {
        get
        {
            return TextParser.GetTalkItem(TextParser.NomalTalkFile, "heroDie1");
        }
    }
    public static void HeroDie()
    {
        // Two Chance(50) checks: if the first fails, no line is said; otherwise the second picks
        // heroDie or heroDie1.
        if (ChanceCalculate.Chance(50))
        {
            if (ChanceCalculate.Chance(50))
            {
                CommunicationControl.ChatStart(HeroDie1);
            }
            else
            {
                CommunicationControl.ChatStart(HeroDie2);
            }
        }
    }

    public static void dailyPay()
    {
    }
}
