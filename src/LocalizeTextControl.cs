using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the localized captions of the main menu, settings and social buttons, and rewrites them
/// whenever the language changes.
/// </summary>
public class LocalizeTextControl : MonoBehaviour {

    public ShadowText SellBtn;
    public ShadowText UpgradeBtn;
    public ShadowText TimeStoneBtn;
    public ShadowText PetBtn;
    public ShadowText ShopBtn;

    public Text BBSText;
    public Text FaceBook;
    public Text Twitter;
    public Text FaceBookGood;
    public Text GoReview;

    public Text LeaderBoard;

    public Text RestoreMenu;
    public Text CloudSave;
    public Text RestoreCloud;
    public Text CloudManage;

    public Text MusicOff;
    public Text EffectSoundOff;
    public Text RowBatterMode;

    public Text LanguageSelectText;


    /// <summary>
    /// Fills the labels once at load; OnEnable fills them again each time the menu is enabled, and its
    /// subscription reacts to later language changes.
    /// </summary>
    void Awake()
    {
        SetText();
    }



    void OnEnable()
    {
        // Subscribed only while enabled, so a disabled menu is not rewritten. It catches up here,
        // when it is enabled again, or on the next language change.
        SetText();
        LanguageSelect.languageChangeEvent += SetText;
    }
    void OnDisable()
    {
        // Unsubscribing here keeps the static event from holding this object after it is disabled
        // or destroyed.
        LanguageSelect.languageChangeEvent -= SetText;
    }

 
    /// <summary>
    /// Every field must be assigned in the inspector. One missing reference throws here and leaves
    /// the labels after it untranslated.
    /// </summary>
    void SetText()
    {
        SellBtn.text = LocalizedString.val(LocalizedString.TextKey.SellBtn);
        UpgradeBtn.text = LocalizedString.val(LocalizedString.TextKey.UpgradeBtn);
        TimeStoneBtn.text = LocalizedString.val(LocalizedString.TextKey.TimeStoneBtn);
        PetBtn.text = LocalizedString.val(LocalizedString.TextKey.PetBtn);
        ShopBtn.text = LocalizedString.val(LocalizedString.TextKey.ShopBtn);

        BBSText.text = LocalizedString.val(LocalizedString.TextKey.BBS);
        FaceBook.text = LocalizedString.val(LocalizedString.TextKey.Facebook);
        Twitter.text = LocalizedString.val(LocalizedString.TextKey.Twitter);
        FaceBookGood.text = LocalizedString.val(LocalizedString.TextKey.PageGood);
        GoReview.text = LocalizedString.val(LocalizedString.TextKey.GoReview);

        LeaderBoard.text = LocalizedString.val(LocalizedString.TextKey.LeaderBoard);

        RestoreMenu.text = LocalizedString.val(LocalizedString.TextKey.RestoreMenu);

        CloudManage.text = LocalizedString.val(LocalizedString.TextKey.CloudMange);
        CloudSave.text = LocalizedString.val(LocalizedString.TextKey.CloudSave);
        RestoreCloud.text = LocalizedString.val(LocalizedString.TextKey.CloudRestore);

        MusicOff.text = LocalizedString.val(LocalizedString.TextKey.MusicOff);
        EffectSoundOff.text = LocalizedString.val(LocalizedString.TextKey.EffectSoundOff);
        RowBatterMode.text = LocalizedString.val(LocalizedString.TextKey.RowBatteryMode);

        LanguageSelectText.text = LocalizedString.val(LocalizedString.TextKey.LangugeSelect);
    }
}
