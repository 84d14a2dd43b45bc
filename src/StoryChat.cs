/*
 * Starts story dialogue from the story file, keyed by the StorySort name. TalkStart uses the
 * portrait panel, auto-advancing unless told otherwise. ChatStart uses the floating balloons,
 * which always advance by timer.
 */
using UnityEngine;

public class StoryChat : MonoBehaviour {

    /// <summary>
    /// Each member name is also the lookup key in the story file, so renaming one breaks its
    /// lookup.
    /// </summary>
    public enum StorySort
    {
        //모험이야기
        a,boss1,boss2,boss3,boss4,boss5,Stage91,Dragon1,Stage191,Dragon2,Stage291,Dragon3,Dragon4,Dragon5,Dragon6,Dragon8,Dragon9,Dragon10,
        Stage391,Stage491,Stage591,Stage691,Stage791,Stage891,Stage991,Stage1091,Stage1100,Stage1200,Stage1300,Stage1400,Stage1500,Stage1600,Stage1700,Stage1800,Stage1900,Stage1991,Stage2000
    }
    public static void TalkStart(StorySort key)
    {
        CommunicationControl.TalkingStart(TextParser.GetTalkItem(TextParser.StoryFile, key.ToString()),true);
    }
    public static void TalkStart(StorySort key, bool auto, System.Action ac)
    {
        CommunicationControl.TalkingStart(TextParser.GetTalkItem(TextParser.StoryFile, key.ToString()), auto,ac);
    }
    public static void ChatStart(StorySort key)
    {
        CommunicationControl.ChatStart(TextParser.GetTalkItem(TextParser.StoryFile, key.ToString()));
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
