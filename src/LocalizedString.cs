/*
 * Picks the language that all text lookups read and turns enum keys into display strings.
 * currentLanguage uses the player's stored choice when there is one. Otherwise it follows the
 * device's system language, and anything other than Japanese, Chinese or Korean gives English.
 * selectedLanguage lives in PlayerPrefs, so the choice survives restarts. val hands a key's name
 * to TextParser, which reads the column for whatever currentLanguage returns at that moment.
 */
using UnityEngine;


public class LocalizedString : MonoBehaviour {

	/// <summary>
	/// TextParser.GetStr uses these values as column offsets: value + 1 is the CSV column. Korean 0
	/// reads column 1 and Chiness 3 reads column 4, so renumbering or reordering shifts every
	/// lookup.
	/// </summary>
	public enum Language
	{
		Korean = 0,
		English = 1,
		Japaness =2,
		Chiness = 3,
	}
    /// <summary>
    /// Shifted by one from Language so that 0 can mean no choice. PlayerPrefs.GetInt returns 0 for
    /// a missing key, so a fresh install reads NotSelected.
    /// </summary>
    public enum SelectedLanguage
    {
        NotSelected = 0,
        Korean = 1,
        English = 2,
        Japaness = 3,
        Chiness = 4,
    }
	public static Language currentLanguage
	{
		get
		{
            Language language = Language.English;
            // Example: nothing is stored and the device reports Japanese, so the result is
            // Japaness; a French device falls to English.
            if (selectedLanguage == SelectedLanguage.NotSelected)
            {
                SystemLanguage systemLanguage = Application.systemLanguage;
                if (systemLanguage == SystemLanguage.Japanese)
                {
                    language = Language.Japaness;
                }
                else if (systemLanguage == SystemLanguage.Chinese)
                {
                    language = Language.Chiness;
                }
                else if (systemLanguage == SystemLanguage.Korean)
                {
                    language = Language.Korean;
                }
                else
                {
                    language = Language.English;
                }
            }
            else
            {
                // SelectedLanguage.English has no case of its own and reaches the default, as does
                // any stored int outside the enum.
                switch (selectedLanguage)
                {
                    case SelectedLanguage.Korean:
                        language = Language.Korean;
                        break;
                    case SelectedLanguage.Japaness:
                        language = Language.Japaness;
                        break;
                    case SelectedLanguage.Chiness:
                        language = Language.Chiness;
                        break;
                    default:
                        language = Language.English;
                        break;
                }
            }
            return language;
		}
	}

	public static readonly string localizedKey = "thisLocal";
    public static readonly string currentLocale = "currentLocale";
    public static readonly string selectedLanguage_key = "selectedLanguage";
    public static SelectedLanguage selectedLanguage
    {
        get
        {
            // The stored int is cast with no range check, which is why currentLanguage keeps a
            // default branch.
            return (SelectedLanguage)PlayerPrefs.GetInt(selectedLanguage_key);
        }
        set
        {
            // Save writes the preferences out at once, so the choice persists even if the app is
            // killed before quitting normally.
            PlayerPrefs.SetInt(selectedLanguage_key, (int)value);
            PlayerPrefs.Save();
        }
    }

	public static Language CurrentLocale
	{
		get
		{
			// currentLanguage does not read this value. Unlike selectedLanguage, its setter does
			// not call PlayerPrefs.Save.
			return (Language)PlayerPrefs.GetInt(currentLocale);
		}
		set
		{
			PlayerPrefs.SetInt(currentLocale, (int)value);
		}
	}

	/// <summary>
	/// Lookups match on each member's name through ToString, not on its number. Renaming a member,
	/// even a misspelt one such as CloudMange, changes which CSV row it reads.
	/// </summary>
	public enum TextKey
	{
		FunThisGame = 0,
		Yes,
		No,
		ReviewTitle,
		ReviewContext,
		GoReview,
		NextTime,
		UnRock,
		Terminate,
		AutoSave,
		PostStr,
		AppStoreURL,
		GooglePlayURL,
		AdTitle,
		AdContext,
		AdShow,
		NowPrepare,
		OK,
		SaveFile,
		SaveFileComplete,
		LoadFile,
		GooglePlayLoginWarnnig,
		AdShowWait,
		PurchaseSuccess,
		PurchaseCancel,
		PurchaseFail,
		FairyAddedTitle,
		FairyAddedExplain,
		LowBattery,
		LoadFile2,
		RestoreData,
		RestoreError,
		NoData,
		BonusTitle,
		BonusTimeStone,
		BonusFairyStone,
		NoNickName,
		NickExist,
		InternetError,
		GameCenterLogIn,
		SeverError,
		CheatingDetacted,
		LogInError,
		SellBtn,
		UpgradeBtn,
		TimeStoneBtn,
		PetBtn,
		ShopBtn,
		NotEnoughFairyStone,
		NotEnoughTimeStone,
		UseFairyStone,
		NextEffectInt,
		NextEffect,
		BBS,
		Facebook,
		Twitter,
		PageGood,
		LeaderBoard,
		RestoreMenu,
		CloudSave,
		CloudRestore,
		CloudMange,
		MusicOff,
		EffectSoundOff,
		RowBatteryMode,
		MaxLv,
		FairyBless,
		FairyBlessEffect,
		FreeUse,
		ManagerSpeedTitle,
		MaxSpeed,
		ManagerSpeed,
		ManagerSpeedEffect,
		GetGold,
		FairyUpgrade,
		FariyUpgradeEffect,
		FariyUpgradeEffectMax,
		ChargeFairyStone,
		FairyStone,
		GoldPurchase,
        Close,
        TaxNotificate,
        FacebookPageId ,
        SaveFileNotMatched,
        LangugeSelect,
        SellAll,
        Congratulation,
        Payment,
        MyRank,
        RankTab,
        ManagerCostume,
	}
	public static string val(TextKey text_key)
	{
		// Every call reads and scans the whole text file again. It returns null when no row has
		// this key.
		return TextParser.GetText(text_key.ToString());
	}


    void Start()
    {
    }

    
    void Update()
    {
    }
}
