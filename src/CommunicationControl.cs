/*
 * Runs one piece of dialogue at a time in one of three forms: a portrait panel advanced by timer
 * or by NextTalk, floating balloons that advance every five seconds, or a news message. One
 * nowTalking flag on the static current instance guards all three forms. A request that arrives
 * while the flag is set waits in waitItems as a TalkWaitItem. When a form finishes, it clears the
 * flag and calls ShowWaitedTalk, which restarts the oldest waiting request through the same static
 * entry point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// A deferred request. When it is replayed, news is checked first, and with news set only newsStr
/// is used. Otherwise talk picks the panel (true) or the balloons (false), and action is the
/// panel's end callback, or null for none.
/// </summary>
[System.Serializable]
public class TalkWaitItem
{
    public Queue<TalkItem> talkItems;
    public bool talk;
    public bool auto;
    public bool news;
    public string newsStr;
    public System.Action action;
}

public class CommunicationControl : MonoBehaviour
{

    private Queue<TalkWaitItem> waitItems = new Queue<TalkWaitItem>();

    public Animator CommunicationAnim;
    public GameObject ComPanel;
    public Conversation conversation;
    public Text ChatText;
    public Text TextShadow;
    public Image TalkerLeftImage;
    public Image TalkerRightImage;
    /// <summary>
    /// These arrays are indexed by the Emotion value, so every array in use needs an entry for each
    /// member, Nomal 0 through Scared 3.
    /// </summary>
    public Sprite[] Slave;
    public Sprite[] Hero;
    public Sprite[] NPC;
    public Sprite[] Enemy;

    private Queue<TalkItem> talks;
    public delegate void ConversationDelegate(); // Types of delegate
    /// <summary>
    /// Set only by the TalkingStart overload that takes an end action. It is run both when a panel
    /// talk ends and when a balloon chat ends.
    /// </summary>
    public ConversationDelegate talkEnd;

    private bool autoTalk = false;
    /// <summary>
    /// True from the start of any talk, balloon chat or news until its end; while it is true, every
    /// static start method queues the request instead of showing it.
    /// </summary>
    private bool nowTalking = false;

    public TalkBalloonControl HeroTalkBalloon;
    public TalkBalloonControl SlaveTalkBalloon;

    /// <summary>
    /// Set in Awake, so the static methods must not run before this component has woken, and the
    /// last instance to wake receives every request.
    /// </summary>
    public static CommunicationControl current;

    void Awake()
    {
        current = this;
    }

    void Start()
	{
    }

    void Update()
    {
    }

    /// <summary>
    /// Starts a panel talk or queues it. talkItems must hold at least one line, because the first
    /// line is dequeued at once and Queue.Dequeue throws on an empty queue.
    /// </summary>
    public static void TalkingStart(Queue<TalkItem> talkItems, bool auto)
    {
        if (!current.nowTalking)
        {
            current.nowTalking = true;
            current.ComPanel.SetActive(true);
            current.talks = talkItems;
            current.autoTalk = auto;
            current.ShowCommnicationPanel();
        }else
        {
            TalkWaitItem wait = new TalkWaitItem();
            wait.talkItems = talkItems;
            wait.talk = true;
            wait.auto = auto;
            wait.action = null;
            wait.news = false;
            current.waitItems.Enqueue(wait);
        }
    }

    public static void TalkingStart(Queue<TalkItem> talkItems, bool auto, System.Action EndTalk)
    {
        if (!current.nowTalking)
        {
            current.nowTalking = true;
            current.ComPanel.SetActive(true);
            current.talks = talkItems;
            current.autoTalk = auto;

            current.talkEnd = new ConversationDelegate(EndTalk.Invoke);        
            current.ShowCommnicationPanel();
        }
        else
        {
            TalkWaitItem wait = new TalkWaitItem();
            wait.talkItems = talkItems;
            wait.talk = true;
            wait.auto = auto;
            wait.action = EndTalk;
            wait.news = false;
            current.waitItems.Enqueue(wait);
        }
        
    }

    /// <summary>
    /// Takes one line per call. In manual mode nothing is scheduled after the show animation, so
    /// the line stays on screen until NextTalk is called.
    /// </summary>
    private void ShowCommnicationPanel()
    {
        SoundControl.Talk();

        TalkItem talkItem = talks.Dequeue();

        bool left = talkItem.left;
        string talk = talkItem.talk;
        Conversation.Talker talker = talkItem.talker;
        Conversation.Emotion emotion = talkItem.emotion;
        Image TalkerImage = null;

        //하드코딩
        if (talker == Conversation.Talker.Hero)
        {
            // Hero and Slave ignore the line's own left flag: Hero always sits right and Slave
            // always sits left. Only Master and Enemy lines follow item.left.
            left = false;
        }
        if (talker == Conversation.Talker.Slave)
        {
            left = true;
        }

        if (left)
        {
            TalkerLeftImage.gameObject.SetActive(true);
            TalkerLeftImage.transform.localScale = new Vector3(-1f, 1f, 1f);
            TalkerImage = TalkerLeftImage;
            TalkerRightImage.gameObject.SetActive(false);
        }
        else
        {
            TalkerLeftImage.gameObject.SetActive(false);
            TalkerRightImage.gameObject.SetActive(true);
            TalkerRightImage.transform.localScale = new Vector3(1f, 1f, 1f);
            TalkerImage = TalkerRightImage;
        }

          ChatText.text = talk;
             
            if(TextShadow!=null)
                TextShadow.text = talk;


        Sprite[] sprites = null;

        switch (talker)
        {
            case Conversation.Talker.Slave:
                sprites = Slave;
                break;
            case Conversation.Talker.Hero:
                sprites = Hero;
                break;
            case Conversation.Talker.Master:
                sprites = NPC;
                break;
            case Conversation.Talker.Enemy:
                sprites = Enemy;
                break;
        }


        // The emotion number is the sprite index; for example, Angry gives 2 and shows Hero[2].
        // Only Hero and Slave get a new sprite, so for Master and Enemy the image keeps whatever
        // sprite it already had.
        int spriteNum = (int)emotion;
        if (talker == Conversation.Talker.Hero || talker == Conversation.Talker.Slave)
        {
            TalkerImage.sprite = sprites[spriteNum];
        }
		
        CommunicationAnim.SetTrigger("ShowComPanel");

        if (autoTalk)
        {
            Invoke("NextTalkFire", 3f);
        }
	}

    /// <summary>
    /// Player-driven advance. It cancels the pending auto timer so one line isn't skipped twice, and
    /// a line already on its way, which this tap then asks for once more, so a quick second tap
    /// skips no line.
    /// </summary>
    public void NextTalk()
    {
        CancelInvoke("NextTalkFire");
        CancelInvoke("ShowCommnicationPanel");
        NextTalkFire();
    }

    /// <summary>
    /// The 0.2 second delay lets the hide animation start before the next line appears. After the
    /// last line, talkEnd is cleared before it runs, so it can't fire for a later talk, and a talk
    /// that it starts keeps its own talkEnd.
    /// </summary>
    void NextTalkFire()
    {
        Debug.Log("NextTalk");
        CommunicationAnim.SetTrigger("HideCompanel");

        if (talks.Count > 0)
        {
            Invoke("ShowCommnicationPanel", 0.2f);
        }
        else
        {
            ComPanel.SetActive(false);
            nowTalking = false;
            if (talkEnd != null)
            {
                ConversationDelegate end = talkEnd; talkEnd = null; end();
            }

            ShowWaitedTalk();
        }
    }

    

    public static void ChatStart(Queue<TalkItem> talkItems)
    {
        if (!current.nowTalking)
        {
            current.nowTalking = true;
            current.talks = talkItems;
            current.autoTalk = true;
            current.ShowTalkBalloon();
        }else
        {
            TalkWaitItem wait = new TalkWaitItem();
            wait.talkItems = talkItems;
            wait.news = false;
            wait.talk = false;
            wait.auto = true;
            wait.action = null;
            current.waitItems.Enqueue(wait);
        }
    }

    /// <summary>
    /// A line from Master or Enemy changes neither balloon, but the five second timer still runs
    /// and the chat moves on.
    /// </summary>
    private void ShowTalkBalloon()
    {

        TalkItem talkItem = talks.Dequeue();

        Conversation.Talker talker = talkItem.talker;
        //하드코딩

        if (talker == Conversation.Talker.Hero)
        {
            HeroTalkBalloon.gameObject.SetActive(true);
            SlaveTalkBalloon.gameObject.SetActive(false);
            HeroTalkBalloon.ShowTalk(talkItem.talk);
            HeroTalkBalloon.nowTalk = true;
            SlaveTalkBalloon.nowTalk = false;
        }
        if (talker == Conversation.Talker.Slave)
        {
            HeroTalkBalloon.gameObject.SetActive(false);
            SlaveTalkBalloon.gameObject.SetActive(true);
            SlaveTalkBalloon.ShowTalk(talkItem.talk);
            HeroTalkBalloon.nowTalk = false;
            SlaveTalkBalloon.nowTalk = true;
        }

        // Each line stays five seconds, then ShowNextTalk adds 0.2 seconds, so a three line chat
        // ends at about 15.4 seconds: shown at 0, 5.2 and 10.4, and finished at 15.4.
        Invoke("ShowNextTalk", 5f);
        
    }

    private void ShowNextTalk()
    {
        if (talks.Count > 0)
        {
            Invoke("ShowTalkBalloon", 0.2f);
        }
        else
        {
            HeroTalkBalloon.gameObject.SetActive(false);
            SlaveTalkBalloon.gameObject.SetActive(false);
            SlaveTalkBalloon.nowTalk = false;
            HeroTalkBalloon.nowTalk = false;
            nowTalking = false;
            if (talkEnd != null)
            {
                talkEnd();
            }

            ShowWaitedTalk();
        }
    }


    /// <summary>
    /// Replays at most one waiting request. Normally nowTalking is false here, so the request
    /// starts. If talkEnd has just started a new talk, the replayed request finds the slot busy and
    /// goes back to the end of the queue.
    /// </summary>
    void ShowWaitedTalk()
    {
        if (waitItems.Count > 0)
        {
            TalkWaitItem wait = waitItems.Dequeue();
            bool isTalk = wait.talk;
                    
            if (wait.news)
            {
                ShowNews(wait.newsStr);
            }
            else
            {
                if (isTalk)
                {
                    System.Action ac = wait.action; 
                    if(ac==null)
                    {
                        TalkingStart(wait.talkItems, wait.auto);
                    }else
                    {
                        TalkingStart(wait.talkItems, wait.auto, ac);
                    }
                }else
                {
                    ChatStart(wait.talkItems);
                }
            }
                      
        }
    }
    /// <summary>
    /// News holds the talk slot for a fixed 14 seconds, timed here rather than by NewsControl.
    /// </summary>
    public static void ShowNews(string news)
    {
        if (!current.nowTalking)
        {
            current.nowTalking = true;
            NewsControl.NewsFire(news);
            current.Invoke("newsEnd", 14f);
        }else
        {
            TalkWaitItem wait = new TalkWaitItem();
            wait.talkItems = null;
            wait.talk = false;
            wait.news = true;
            wait.newsStr = news;
            wait.action = null;
            current.waitItems.Enqueue(wait);
        }
    }

    void newsEnd()
    {
        current.nowTalking = false;
        ShowWaitedTalk();
    }
   
}
