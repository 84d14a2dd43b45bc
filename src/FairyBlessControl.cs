/*
 * Counts down the fairy bless time once per second, saves it to GameData.BlessRemainTime and
 * writes it as mm:ss into whatever label was last passed to SetText. Setting nowCooltime raises
 * FairyBlessStart or FairyBlessEnd. Start resumes a countdown from a saved positive value, and
 * setTime starts a new one. Awake publishes the instance in the static current so FairyCell can
 * reach it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class FairyBlessControl : MonoBehaviour
{

    public delegate void FairyBlessEvent();
    public static event FairyBlessEvent FairyBlessStart;
    public static event FairyBlessEvent FairyBlessEnd;

    private bool _nowCooltime;
    /// <summary>
    /// The setter raises an event on every assignment, even when the value does not change: true
    /// records startTime and raises FairyBlessStart, false raises FairyBlessEnd.
    /// </summary>
    private bool nowCooltime
    {
        get
        {
            return _nowCooltime;
        }
        set
        {
            _nowCooltime = value;
            if (_nowCooltime)
            {
                this.startTime = Time.time;
                if (FairyBlessStart != null)
                    FairyBlessStart();
            }
            else
            {
                if (FairyBlessEnd != null)
                    FairyBlessEnd();
            }
        }
    }

    private int displayRestSec;
    private int roundedRestSeconds;
    private int displaySeconds;
    private int displayMinutes;

    private Text SubTextLabel;

    int restSec;
    float startTime;

    public static FairyBlessControl current;


    void Awake()
    {
        current = this;
    }

    void Start()
    {

        displayRestSec = GameData.BlessRemainTime;
        if (displayRestSec > 0)
        {
            nowCooltime = true;

            ShowRestSec();

            StartCoroutine(CoolTimeStart());
        }

    }

    void Update()
    {
    }

    IEnumerator CoolTimeStart()
    {
        while (displayRestSec > 0)
        {
            yield return new WaitForSeconds(1);
            displayRestSec -= 1;
            // Saving after every tick lets Start resume from the last whole second if the object
            // is recreated.
            GameData.BlessRemainTime = displayRestSec;
            ShowRestSec();
        }
        // Raising FairyBlessEnd here runs SetCell on each enabled Bless cell, so the cell is
        // redrawn when the countdown finishes.
        if (displayRestSec < 1) nowCooltime = false;
    }

    void ShowRestSec()
    {
        // CeilToInt on an int leaves it unchanged. For example, 125 gives minutes 2 and seconds 5,
        // shown as "02:05".
        roundedRestSeconds = Mathf.CeilToInt(displayRestSec);
        displaySeconds = roundedRestSeconds % 60;
        displayMinutes = roundedRestSeconds / 60;
        if (SubTextLabel != null)
        {
            SubTextLabel.text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
        }
    }

    public void SetText(Text Label)
    {
        this.SubTextLabel = Label;
    }

    public void setTime(int sec)
    {
        nowCooltime = true;
        // The countdown starts from the saved GameData.BlessRemainTime, not from sec, so the
        // caller must write that value first, as UseFairyBless does. sec is only kept in restSec.
        displayRestSec = GameData.BlessRemainTime;
        ShowRestSec();
        StartCoroutine(CoolTimeStart());
        restSec = sec;
    }
}
