/*
 * Runs the settings view: it opens and closes it with animator triggers, pauses game time while it
 * is open, and handles the battery preference, the nickname field and buttons for social and
 * review pages. SettingBtn shows the view, schedules a pause after the show animation and
 * registers CloseBtn as the back-button handler. CloseBtn undoes all three and schedules the
 * deactivation. Nickname edits go through BackupData, whose reply events switch the field to plain
 * text or clear the input. Cloud buttons are hidden on iPhone.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingControl : MonoBehaviour
{

    public Animator SettingView;
    public GameObject[] CloudBtns;
    bool nowSettingViewShow;
    public Toggle BatteryModeToggle;
    public InputField NickNameInput;
    public Text NickNamePlaceHold;
    public Text NickNameText;
    public PolicyControl policyControl;
    /// <summary>
    /// PlayerPrefs key for the battery flag; changing it loses values already stored.
    /// </summary>
    readonly string batteryMode_key = "BatterMode";
    public static SettingControl current;
    public GameObject Loading;

    public bool BatterMode
    {
        // Read from PlayerPrefs on every access and saved straight away on each write.
        get
        {
            return PlayerPrefsX.GetBool(batteryMode_key);
        }
        set
        {
            PlayerPrefsX.SetBool(batteryMode_key, value);
            PlayerPrefs.Save();
        }
    }

    public void RowBatteryMode(bool on)
    {
        // The toggle value is not used. This acts only while the view is open: it closes the view
        // and asks for confirmation, OK flips the stored flag and quits the application, and No
        // does nothing.
        if (SettingView.gameObject.activeInHierarchy)
        {
            this.CloseBtn();
            string message = LocalizedString.val(LocalizedString.TextKey.LowBattery);
            string okbtn = LocalizedString.val(LocalizedString.TextKey.Yes);
            string cancelBtn = LocalizedString.val(LocalizedString.TextKey.No);
            PopUpControl.Show(string.Empty, message, cancelBtn, okbtn, null, this.SetBatteryMode);
            Debug.Log("RowBatteryMode change");
        }
    }

    void SetBatteryMode()
    {
        BatterMode = !BatterMode;
        Application.Quit();
    }

    void OnEnable()
    {
        // Syncs the toggle with the stored flag each time the component is enabled.
        BatteryModeToggle.isOn = BatterMode;
    }

    void languageChange()
    {
        Debug.Log("Setting language Changed");
        string name = GameData.nickName;
        // Refreshes the placeholder only when no nickname is set, and a stored name of "null"
        // counts as none.
        if (string.IsNullOrEmpty(name) || name == "null")
        {
            name = LocalizedString.val(LocalizedString.TextKey.NoNickName);
            NickNameInput.gameObject.SetActive(true);
            NickNameText.gameObject.SetActive(false);
            NickNameInput.text = string.Empty;
            NickNamePlaceHold.text = name;
        }
    }

    void Awake()
    {
        current = this;
        // Cloud buttons are hidden on iPhone and shown on every other platform.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            for (int i = 0; i < CloudBtns.Length; i++)
            {
                CloudBtns[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < CloudBtns.Length; i++)
            {
                CloudBtns[i].SetActive(true);
            }
        }
    }

    void Start()
    {
        LanguageSelect.languageChangeEvent += languageChange;
    }

    void OnDestroy()
    {
        LanguageSelect.languageChangeEvent -= languageChange;
    }

    public void SettingBtn()
    {
        this.gameObject.GetComponent<SettingControl>().enabled = true;
        // While the loading overlay is active the button does nothing. A press while the view is
        // open closes it through CloseBtn, which already clears the flag, so that branch returns
        // before the toggle at the end.
        if (Loading.activeInHierarchy)
            return;
        if (!nowSettingViewShow)
        {
            // Time is paused only after the 0.4 s show animation. Invoke still fires here because
            // timeScale is still 1 when it is scheduled. A hide still pending from a close just before
            // is dropped, so it can't shut the view that opens now.
            CancelInvoke("deactiveView");
            Invoke("pause", 0.4f);
            SettingView.gameObject.SetActive(true);
            SettingView.SetTrigger("ShowSettingView");
            string name = GameData.nickName;
            if (string.IsNullOrEmpty(name) || name == "null")
            {
                name = LocalizedString.val(LocalizedString.TextKey.NoNickName);
                this.NickNameInput.gameObject.SetActive(true);
                this.NickNameText.gameObject.SetActive(false);
                this.NickNameInput.text = string.Empty;
                this.NickNamePlaceHold.text = name;
            }
            else
            {
                this.NickNameText.gameObject.SetActive(true);
                this.NickNameInput.gameObject.SetActive(false);
                this.NickNameText.text = name;
            }
            SoundControl.SetSoundOnOffBtn();
            // The back button now closes the view; CloseBtn clears this hook again.
            GameControl.backBtnClicked = CloseBtn;
        }
        else
        {
            CloseBtn();
            return;
        }
        // Reached only on the opening branch, so this sets the flag to true.
        nowSettingViewShow = !nowSettingViewShow;
    }

    void pause()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Restores timeScale, drops a pause still pending from the open, and clears the back-button
    /// hook. The view is deactivated once the hide animation has finished.
    /// </summary>
    public void CloseBtn()
    {
        CancelInvoke("pause");
        Time.timeScale = 1;
        GameControl.backBtnClicked = null;
        SettingView.SetTrigger("HideSettingView");
        // Invoke runs on scaled time, so timeScale is restored above first; otherwise this
        // deactivation 0.4 s later, after the hide animation, would never fire.
        Invoke("deactiveView", 0.4f);
        nowSettingViewShow = false;
    }
    public void NanooBtn()
    {
        // Opens the community page only for Korean; every other language gets a not-ready popup.
        if (LocalizedString.currentLanguage == LocalizedString.Language.Korean)
        {
            Application.OpenURL("http://cafe.example/gamecommunity");
        }
        else
        {
            PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NowPrepare), LocalizedString.val(LocalizedString.TextKey.OK), null);
        }
    }

    public void FacebookBtn()
    {
        DevLog.Log = "Facebook post";
        SocialControl.FacebookPost();
    }

    public void TweeterBtn()
    {
        DevLog.Log = "Twitter post";
        SocialControl.TwitterPost();
    }

    public void ReviewBtn()
    {
        SocialControl.GoReview();
    }

    public void LikeFacebookPage()
    {
        SocialControl.Like();
    }

    public void LeaderBoarod()
    {
        GameCenterControl.ShowLeaderBoard();
    }

    void deactiveView()
    {
        SettingView.gameObject.SetActive(false);
    }

    public void RestoreData()
    {
        BackupData.RestoreData();
    }

    public void NickNameValueChanged(string val)
    {
        // With Korean selected, editing the name shows the policy screen until both the policy and
        // privacy flags are set. The typed value is not used here.
        if (LocalizedString.currentLanguage == LocalizedString.Language.Korean)
        {
            if (GameData.policyok && GameData.privacyok)
            {
            }
            else
            {
                policyControl.ShowPolicy();
            }
        }
        else
        {
            
        }
    }

    /// <summary>
    /// The handlers added by an earlier edit are removed before they are added again, so each reply
    /// calls them once.
    /// </summary>
    public void NickNameValueEditEnd(string val)
    {
        Debug.Log(val);
        BackupData.nickNameOkEvent -= NickNameOk;
        BackupData.nickNameExistEvent -= NickNameExist;
        BackupData.nickNameOkEvent += NickNameOk;
        BackupData.nickNameExistEvent += NickNameExist;
        BackupData.Instance.SendNickName(val);
    }

    void NickNameOk(string nick)
    {
        Debug.Log(nick);
        // Switches to the text label in either case, but sets its text only if GameData.nickName
        // already matches the confirmed name.
        this.NickNameText.gameObject.SetActive(true);
        this.NickNameInput.gameObject.SetActive(false);
        if (GameData.nickName == nick)
        {
            this.NickNameText.text = nick;
        }
    }

    void NickNameExist(string nick)
    {
        // A taken name clears the input, so the placeholder shows again.
        NickNameInput.text = string.Empty;
    }
}
