/*
 * Maps the stage number just reached to the dialogue that belongs to it. ChatFire compares the
 * stage with a fixed set of values. Early stages start a one-time tutorial talk through
 * TutorialChat, later ones start a balloon story chat through StoryChat, and stage 100 does both.
 * Both paths end in CommunicationControl, which runs one talk at a time and queues the rest, so
 * triggers that arrive together play in call order. EquipChatFire does the same for equipment,
 * keyed by the equipment type's name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatControl : MonoBehaviour
{
    /// <summary>
    /// Each check is a separate if on one exact value, so an unlisted stage such as 3 or 99 starts
    /// nothing. A tutorial call may still show nothing if that tutorial's seen flag is already
    /// saved. Story chats carry no such flag and replay whenever ChatFire receives their stage
    /// again.
    /// </summary>
    public static void ChatFire(int currentStage)
    {
        if (currentStage == 2)
        {
            TutorialChat.ItemExplain();
        }
        if (currentStage == 8)
        {
            TutorialChat.dragonPotion();
        }
        if (currentStage == 11)
        {
            TutorialChat.FairyReward2();
        }
        if (currentStage == 13)
        {
            TutorialChat.FairyAttack();
        }
        if(currentStage == 16)
        {
            TutorialChat.itemSellExplain();
        }
        if (currentStage == 21)
        {
            TutorialChat.itemRockExplain();
        }
        if (currentStage == 25)
        {
            TutorialChat.equipExplain();
        }
        if (currentStage == 32)
        {
            TutorialChat.TimeStone();
        }
        if(currentStage == 36)
        {
            // Only Android and iPhone players get a save tutorial here, so on any other platform
            // stage 36 starts nothing. The called methods limit it further to the Korean language.
            if (Application.platform == RuntimePlatform.Android)
                TutorialChat.AutoSave();
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                TutorialChat.AutoSaveiOS();
        }
        if (currentStage == 42)
        {
            TutorialChat.AskReview1();
        }
        if(currentStage == 45)
        {
            TutorialChat.AskReview3();
        }
        if(currentStage == 48)
        {
            TutorialChat.AskReview2();
        }
        if(currentStage == 52)
        {
            TutorialChat.DragItem();
        }
        if(currentStage==68)
        {
            TutorialChat.SocialExplain();
        }
        if(currentStage==75)
        {
            TutorialChat.RowBatteryMode();
        }
        //모험 이야기
        if (currentStage == 82)
        {
            // From here on, stage values name story entries, mostly at x91, x00 and x40 points. A
            // new one needs both a StorySort member and an entry under the same name in the story
            // file that TextParser reads.
            StoryChat.ChatStart(StoryChat.StorySort.a);
        }
        if (currentStage == 91)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage91);
        }
        if (currentStage == 100)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon1);
            // The story chat is requested first, so it takes the talk slot if that slot is free.
            // The fairy bless tutorial then waits in the queue behind it, unless that tutorial was
            // already seen.
            TutorialChat.fairyBless();
        }
        if (currentStage == 110)
        {
            StoryChat.ChatStart(StoryChat.StorySort.boss1);
        }
        if (currentStage == 140)
        {
            StoryChat.ChatStart(StoryChat.StorySort.boss2);
        }
        if(currentStage == 174)
        {
            // The pet tutorial sits among the story stages but goes through the tutorial path, so
            // it plays only once and in the portrait panel rather than a balloon.
            TutorialChat.PetExplain();
        }
        if (currentStage == 191)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage191);
        }
        if (currentStage == 200)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon2);
        }
        if (currentStage == 240)
        {
            StoryChat.ChatStart(StoryChat.StorySort.boss3);
        }
        if (currentStage == 291)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage291);
        }
        if (currentStage == 300)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon3);
        }
        if (currentStage == 340)
        {
            StoryChat.ChatStart(StoryChat.StorySort.boss4);
        }
        if (currentStage == 391)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage391);
        }
        if (currentStage == 400)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon4);
        }
        if (currentStage == 440)
        {
            StoryChat.ChatStart(StoryChat.StorySort.boss5);
        }
        if (currentStage == 491)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage491);
        }
        if (currentStage == 500)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon5);
        }
        if (currentStage == 591)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage591);
        }
        if (currentStage == 600)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon6);
        }
        if (currentStage == 691)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage691);
        }
        if (currentStage == 791)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage791);
        }
        if (currentStage == 800)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon8);
        }
        if (currentStage == 891)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage891);
        }
        if (currentStage == 900)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon9);
        }
        if (currentStage == 991)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage991);
        }
        if (currentStage == 1000)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Dragon10);
        }
        if (currentStage == 1091)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1091);
        }
        if(currentStage == 1100)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1100);
        }
        if (currentStage == 1200)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1200);
        }
        if (currentStage == 1300)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1300);
        }
        if (currentStage == 1400)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1400);
        }
        if (currentStage == 1500)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1500);
        }
        if (currentStage == 1600)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1600);
        }
        if (currentStage == 1700)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1700);
        }
        if (currentStage == 1800)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1800);
        }
        if (currentStage == 1900)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1900);
        }
        if (currentStage == 1991)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage1991);
        }
        if (currentStage == 2000)
        {
            StoryChat.ChatStart(StoryChat.StorySort.Stage2000);
        }
    }

    /// <summary>
    /// The key is eType.ToString() in the equip talk file. The lines are shown as balloon chat and
    /// queued if a talk is already running.
    /// </summary>
    public static void EquipChatFire(EquipData.EquipType eType)
    {
        CommunicationControl.ChatStart(TextParser.GetTalkItem(TextParser.EquipTalkFile, eType.ToString()));
    }
}
