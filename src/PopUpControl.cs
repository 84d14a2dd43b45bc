/*
 * Shows a modal popup with a title, a message and one or two buttons, and queues any request that
 * arrives while one is already on screen. The static Show overloads wrap the callbacks and pass
 * them to the singleton, which is found or created on first use. A request shown at once writes
 * its labels through setContents and stores its handlers in okEvent and cancelEvent. A request
 * that has to wait puts its text array and both handlers into three parallel queues. A button
 * click runs its handler and starts a shrink tween, and when the tween completes, DisablePopUp
 * shows the next queued request or hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class PopUpControl : MonoBehaviour {

    public GameObject PopUpPanel, PopUpObject;
    public Text TitleLabel, ContextLabel, CancelBtnLabel, OKBtnLabel;
    public RectTransform OKBtn, CancelBtn;
    /// <summary>
    /// True from showPopUp until the hide tween completes; while it is true, new requests are
    /// queued instead of replacing the popup on screen.
    /// </summary>
    bool nowPopUpShow;
    public delegate void PopUpEvent();
    /// <summary>
    /// The three queues are parallel: each queued request adds one entry to each, so DisablePopUp
    /// can dequeue one of each in step. A three-element array marks a one-button popup and a
    /// four-element array a two-button one.
    /// </summary>
    Queue<string[]> contentsQueue = new Queue<string[]>();
    Queue<PopUpEvent> OKBtnEventQueue = new Queue<PopUpEvent>();
    Queue<PopUpEvent> CancelBtnEventQueue = new Queue<PopUpEvent>();
    PopUpEvent okEvent, cancelEvent;

    static PopUpControl _instance;

    /// <summary>
    /// Returns the cached instance, else the first PopUpControl found in the scene, else a new
    /// GameObject with the component added.
    /// </summary>
    public static PopUpControl Instance {
        get {
            // Unity's bool test is also false for a destroyed object, so a destroyed instance
            // triggers a new lookup.
            if (!_instance) {
                _instance = FindObjectOfType(typeof(PopUpControl)) as PopUpControl;
                if (!_instance)
                {
                    var obj = new GameObject { name = "PopUpControl" };
                    _instance = obj.AddComponent(typeof(PopUpControl)) as PopUpControl;
                }
            }
            return _instance;
        }
    }

    void Start()
    {
        // Initialises DOTween, which drives the show and hide scale tweens.
        DOTween.Init();
    }

    void Update()
    {

    }

    /// <summary>
    /// No-op handler. It is queued in place of a null callback and as the OK handler of a
    /// one-button request, so the OK queue stays aligned with the others.
    /// </summary>
    void blank()
    {
    }

    /// <summary>
    /// One-button form: wraps the optional cancel action in a PopUpEvent; a null action stays null.
    /// </summary>
    public static void Show(string title, string context, string cancelBtn, System.Action cancel)
    {
        PopUpControl.PopUpEvent cancelHandler = null;
        if (cancel != null)
        {
            cancelHandler = new PopUpEvent(cancel);
        }
        Instance.ShowPopUp(title, context, cancelBtn, cancelHandler);
    }

    public static void Show(string title, string context, string cancelBtn, string okBtn,
        System.Action cancel, System.Action ok)
    {
        PopUpControl.PopUpEvent cancelHandler = null;
        if (cancel != null)
        {
            cancelHandler = new PopUpEvent(cancel);
        }
        PopUpControl.PopUpEvent okHandler = null;
        if (ok != null)
        {
            okHandler = new PopUpEvent(ok);
        }
        Instance.ShowPopUp(title, context, cancelBtn, okBtn, cancelHandler, okHandler);
    }

    void ShowPopUp(string title, string context, string cancelBtn, PopUpEvent cancel)
    {
        // The panel is activated even when the request is only queued, and it stays active until
        // DisablePopUp finds the queues empty.
        PopUpPanel.SetActive(true);
        string[] msg = { title, context, cancelBtn };
        if (nowPopUpShow)
        {
            contentsQueue.Enqueue(msg);
            if (cancel == null)
                cancel = blank;
            CancelBtnEventQueue.Enqueue(cancel);
            PopUpEvent okBtnDummyEvent = blank;
            OKBtnEventQueue.Enqueue(okBtnDummyEvent);
        }
        else
        {
            setContents(msg);
            // Only the cancel handler is set, because setContents hides the OK button for a
            // three-element message.
            this.cancelEvent = cancel;
        }
    }

    void ShowPopUp(string title, string context, string cancelBtn, string okBtn, PopUpEvent cancel, PopUpEvent ok)
    {
        PopUpPanel.SetActive(true);
        string[] msg = { title, context, cancelBtn, okBtn };
        if (nowPopUpShow)
        {
            if (cancel == null)
                cancel = blank;
            if (ok == null)
                ok = blank;
            CancelBtnEventQueue.Enqueue(cancel);
            OKBtnEventQueue.Enqueue(ok);
            contentsQueue.Enqueue(msg);
        }
        else
        {
            setContents(msg);
            this.cancelEvent = cancel;
            this.okEvent = ok;
        }

    }

    /// <summary>
    /// Called by the OK button: runs the current handler, then starts the hide; a queued popup
    /// replaces this one only after the hide tween finishes.
    /// </summary>
    public void OKBtnClicked()
    {
        if (okEvent != null)
        {
            okEvent();
        }
        hidePopUp();
    }

    public void CancelBtnClicked()
    {
        if (cancelEvent != null)
        {
            cancelEvent();
        }
        hidePopUp();
    }

    /// <summary>
    /// Picks the layout from the array length. Three hides the OK button and centres Cancel at x =
    /// 0; four shows OK and moves Cancel to x = -180. Any other length changes no labels but still
    /// shows the popup.
    /// </summary>
    void setContents(string[] msg)
    {
        if (msg.Length == 3)
        {
            TitleLabel.text = msg[0];
            ContextLabel.text = msg[1];
            CancelBtnLabel.text = msg[2];
            OKBtn.gameObject.SetActive(false);
            Vector3 newPosition = CancelBtn.localPosition;
            newPosition.x = 0f;
            CancelBtn.localPosition = newPosition;
        }
        else if (msg.Length == 4)
        {
            TitleLabel.text = msg[0];
            ContextLabel.text = msg[1];
            CancelBtnLabel.text = msg[2];
            OKBtnLabel.text = msg[3];
            OKBtn.gameObject.SetActive(true);
            Vector3 newPosition = CancelBtn.localPosition;
            newPosition.x = -180f;
            CancelBtn.localPosition = newPosition;
        }
        showPopUp();
    }

    void showPopUp()
    {
        nowPopUpShow = true;
        // Scales the popup up to full size over 0.3 s.
        PopUpObject.transform.DOScale(1f, 0.3f).SetEase(Ease.OutExpo);
    }
    void hidePopUp()
    {
        // Scales the popup down to zero over 0.2 s and calls DisablePopUp on completion, so
        // nowPopUpShow stays true and new requests keep queuing until then.
        PopUpObject.transform.DOScale(0f, 0.2f).SetEase(Ease.OutExpo).OnComplete(DisablePopUp);
    }

    void DisablePopUp()
    {
        // The flag is cleared before setContents so that showPopUp can set it again for the next
        // request. Example: three Show calls in a row display the first at once and queue two, and
        // each close reveals the next one in order.
        this.nowPopUpShow = false;
        if (contentsQueue.Count > 0)
        {
            string[] msg = contentsQueue.Dequeue();
            okEvent = OKBtnEventQueue.Dequeue();
            cancelEvent = CancelBtnEventQueue.Dequeue();
            setContents(msg);
        }
        else
        {
            PopUpPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Shortcut popups: an untitled one-button message with an OK label and no callback.
    /// </summary>
    public static void NotEnoughFairyStone()
    {
        PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NotEnoughFairyStone), LocalizedString.val(LocalizedString.TextKey.OK), null);
    }

    public static void NotEnoughTimeStone()
    {
        PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NotEnoughTimeStone), LocalizedString.val(LocalizedString.TextKey.OK), null);
    }
}
