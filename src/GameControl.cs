/*
 * Acts as the scene-wide singleton that sets frame rate and sleep behaviour on wake, then on Start
 * logs in, subscribes to the backup-login and cheat-detection events, reconciles the stored bag
 * count and schedules a version check. In dev mode, inspector values override stored game data,
 * such as stones, items, stage, hero levels, costume, tournament stage and time scale; several of
 * these are delayed by one second through Invoke. Update routes the Android back key, or the "up"
 * key off-device in dev mode, to the static backBtnClicked delegate, or to a quit popup when none
 * is set. The backBtnActive flag stops one key press from firing repeatedly.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameControl : MonoBehaviour
{

    /// <summary>
    /// Written into GameData.CurrentVer by CheckVersion, after the previously stored value has been
    /// read.
    /// </summary>
    public float CurrentVersion;
    public string CurrentVersionExplain;

    public SettingControl settings;

    /// <summary>
    /// Every dev-only override below is gated through the static isDevMode, which reads this field.
    /// </summary>
    public bool _isDevMode = true;

    public bool deleteData;

    public GameObject AccessoryBtn;

    public GameObject TournamentBtn;

    public GameObject devUI;

    /// <summary>
    /// Applied as Time.timeScale only in dev mode and only when above 1; otherwise Start resets the
    /// time scale to 1.
    /// </summary>
    public float _SpeedMode = 1;

    public bool _balanceMode = false;

    /// <summary>
    /// One flag drives two steps: fairy count and deal level are set at once in Start, and AddItems
    /// runs one second later.
    /// </summary>
    public bool _addItems;
    public int _fairyCount;
    public int _dealLv;


    //AddItem 클래스를 선언하면 오류가 발생해서 2가지로 나눈다. 연결고리는 _addItems
    public bool _setEquip;
    public EquipData.EquipType _currentEquip;
    public int ItemAmount;
    public long GoldAmount;

    public bool _addStone;
    public int _addFairyStoneAmount;
    public int _addTimeStoneAmount;

    public bool _autoItemGet;

    public bool _setHeroLv = false;
    public int _HeroAttackLv = 1;
    public int _HeroHPLv = 1;

    public bool _balanaceCalculate;

    /// <summary>
    /// Replaces ItemData.BagMaxCapacity only in dev mode and only when positive; zero keeps the
    /// stored maximum.
    /// </summary>
    public int _bagMax;

    public bool _accessoryTestMode = false;

    public bool _isTestServer = false;

    public bool setStage;
    public int stage;

    public bool _setTournamentStage;
    public int _TournamentStage;

    /// <summary>
    /// Debounce flag for the back key. It is set when the key is handled and cleared by
    /// BackBtnActive, either one second later or from the quit popup's callback.
    /// </summary>
    private bool backBtnActive;

    /// <summary>
    /// Reads through Instance, so evaluating it can locate or create the singleton.
    /// </summary>
    public static bool isDevMode { get { return Instance._isDevMode; } }

    public static bool isTestServer { get { return Instance._isTestServer; } }

    /// <summary>
    /// This and the next two properties return their inspector flag only when dev mode is also on,
    /// so a release build ignores stray flags.
    /// </summary>
    public static bool isAutoItemGet 
    {
        get
         {
            bool ret = false;

            if (isDevMode && Instance._autoItemGet)
            {
                ret = true;
            }
            return ret;
        }
    }
    public static bool balanceMode
    {
        get
        {
            bool ret = false;

            if (isDevMode && Instance._balanceMode)
            {
                ret = true;
            }
            return ret;
        }
    }

    static public bool accessoryTestMode
    {
        get
        {
            bool ret = false;

            if (isDevMode && Instance._accessoryTestMode)
            {
                ret = true;
            }
            return ret;
        }
    }

    static private GameControl _instance;

	/// <summary>
	/// Lazily finds an existing GameControl in the scene, and creates a "GameController" object
	/// with a new component only if none exists. Unity's null comparison treats a destroyed
	/// component as null, so a destroyed instance is looked up again.
	/// </summary>
	static public GameControl Instance {
		get {
			if (_instance == null) {
				_instance = (GameControl)FindObjectOfType (typeof(GameControl));
			}
			if (_instance == null) {
				GameObject newInstance = new GameObject ("GameController");
				_instance = newInstance.AddComponent (typeof(GameControl)) as GameControl;
			}
			return _instance;
		}
	}


    
    private void Awake()
    {

        //Avd test Debugging 용도.
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android this keeps game time tied to real time rather than to a fixed capture
            // rate.
            Time.captureFramerate = 0;
        }
        


        // Frame rate and sleep timeout are set only when settings is assigned; BatterMode selects
        // 30 fps, otherwise 60 fps.
        if(settings !=null)
        {
            if (settings.BatterMode)
            {
                Application.targetFrameRate = 30;
            }
            else
            {
                Application.targetFrameRate = 60;
            }

            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        

        // While both flags are on, every Awake wipes all PlayerPrefs before Start reads any stored
        // data.
        if (isDevMode  && deleteData)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();

            
        }
        
    }
    

    void Start()
    {

        NativeControl.GameCenterLogin();

        // Removing a new delegate built from the same method in OnDestroy still works, because
        // delegate equality compares target and method.
        BackupData.loginCompleteEvent += new BackupData.BackUpDataDelegate(GetBonus);

        // Runs once at start so that an already-flagged state hides the buttons, then again on
        // each detection event.
        SetCheating();

        SecureControl.cheatingDetactionEvent += SetCheating;

        Invoke("CheckVersion", 1.0f);

        // Runs before the dev _bagMax override below, so the clamp uses the stored maximum.
        CheckBag();

        setDevMode();

        if (isDevMode)
        {
            if(_bagMax>0)
            {
                ItemData.BagMaxCapacity = _bagMax;
            }
        }


        if (isDevMode && _addStone)
        {
            ItemData.AddFairyStone(_addFairyStoneAmount);
            ItemData.Instance.addItem(_addTimeStoneAmount, ItemData.ItemSort.TimeStone.ToString());
        }


        if(isDevMode && _addItems)
        {
            GameData.FairyCount = _fairyCount;
            GameData.currentDealLv = _dealLv;
        }

        if(isDevMode && _setEquip)
        {
            EquipData.Instance.SetCurrentEquip(_currentEquip);
        }

        if(isDevMode && _SpeedMode >1)
        {
            Time.timeScale = _SpeedMode;
        }
        else
        {
            Time.timeScale = 1;
        }

        if(isDevMode && _addItems)
        {
            Invoke("AddItems", 1.0f);
        }

        // With _balanaceCalculate also set, the gold an enemy drops on the chosen stage is shown
        // in the dev log.
        if(isDevMode && setStage)
        {
            GameData.CurrentStage = stage;
            
            if (_balanaceCalculate)
            {
                long gold = BalanceData.GetGoldFromEnemy(stage);
                DevLog.Log2 = "Get Gold From Enemy : " + gold;
            }

        }

        if (isDevMode && _setHeroLv)
        {
            Invoke("LvUp", 1.0f);
        }

        if(isDevMode && _setManagerCostume)
        {
            Invoke("ChangeManagerCostume", 1.0f);
        }

        if(isDevMode && _setTournamentStage)
        {
            TournamentData.TournamentStage = _TournamentStage;
        }
    }

    void OnDestroy()
    {
        BackupData.loginCompleteEvent -= new BackupData.BackUpDataDelegate(GetBonus);
        SecureControl.cheatingDetactionEvent -= SetCheating;
    }



    /// <summary>
    /// Only hides the accessory and tournament buttons; no shown path turns them back on.
    /// </summary>
    private void SetCheating()
    {
        if(SecureControl.isCheating())
        {
            AccessoryBtn.SetActive(false);
            TournamentBtn.SetActive(false);
        }
    }

    public bool _setManagerCostume;
    public ManagerCostumeData.ManagerCostume managerCostume;

    private void ChangeManagerCostume()
    {
        ManagerCostumeData.currentCostume = managerCostume;

        ManagerCostumeControl.current.setManagerCostume();

    }



    /// <summary>
    /// Adds up the owned counts for every ItemSort except PotionLv2, casting each index 0..count-1
    /// to the enum, then stores that sum as the bag count if it differs, capped at the bag maximum.
    /// Example: stored 30, counted 45, maximum 40 gives a stored count of 40. A matching count is
    /// left untouched.
    /// </summary>
    private void CheckBag()
    {
        

        int count = System.Enum.GetNames(typeof(ItemData.ItemSort)).Length;

        int totalItemCount = 0;

        for (int i = 0; i < count; i++)
        {
            ItemData.ItemSort sort = (ItemData.ItemSort)i;

            if (sort != ItemData.ItemSort.PotionLv2)
            {
                int itemCount = ItemData.Instance.getOwnedItemCount(sort.ToString());

                totalItemCount = totalItemCount + itemCount;
            }
        }

        UnityEngine.Debug.Log("totalItemCount : " + totalItemCount);

        int currentBagCount = ItemData.BagCurrentCapacity;

        UnityEngine.Debug.Log("currentBagCount : " + currentBagCount);

        if (totalItemCount != currentBagCount)
        {
            if (totalItemCount > ItemData.BagMaxCapacity)
            {
                totalItemCount = ItemData.BagMaxCapacity;
            }

            ItemData.BagCurrentCapacity = totalItemCount;

            UnityEngine.Debug.Log("BagCurrentCapacity : " + totalItemCount);
        }
    }

    /// <summary>
    /// The previous version must be read before it is overwritten. On Android with a stored version
    /// below 3, including 0, and BugReward unset, compensation is granted once: 120 time stones per
    /// owned pet (3 pets give 360) and 600 fairy stones when MaxSummonCount exceeds 1. BugReward
    /// becomes true even when neither grant applies.
    /// </summary>
    private void CheckVersion()
    {


        float ver = GameData.CurrentVer;

        GameData.CurrentVer = CurrentVersion;

        
        {
            if(Application.platform == RuntimePlatform.Android && ver <3)
            {
                DevLog.Log = ver.ToString();
                bool bugReward = GameData.BugReward;

                if(!bugReward)
                {
                    int petCount = PetData.OwnedPets.Length;

                    if(petCount > 0 )
                    {
                        //3 pets 360 timeStone fixed.

                        int timeStone = petCount * 120;

                        ItemData.AddTimeStone(timeStone);

                        // The news text apologises for a bug and states how many time stones were
                        // recharged.
                        string comment = "버그로 인해 불편을 드려 대단히 죄송합니다. 타임스톤 " + timeStone.ToString() + "개가 다시 충전되었습니다.";

                        CommunicationControl.ShowNews(comment);

                    }

                    int SummonCount = PetData.MaxSummonCount;

                    if(SummonCount>1)
                    {
                        int rewardStone = 200 * 3;
                        ItemData.AddFairyStone(rewardStone);


                        UnityEngine.Debug.Log("MaxSummonCount : " + SummonCount);


                        string comment = "버그로 인해 불편을 드려 죄송합니다. 페어리 스톤 " + rewardStone.ToString() + "개가 다시 충전되었습니다.";


                        CommunicationControl.ShowNews(comment);

                    }

                    GameData.BugReward = true;
                }
            }
        }

        if (ver > 0)
        {
            if (ver < CurrentVersion)
            {
                GameData.CurrentVer = CurrentVersion;

                if (Application.platform == RuntimePlatform.Android)
                {
                }
            }
        }
        else
        {
            GameData.CurrentVer = CurrentVersion;
        }




    }

    public delegate void GameControlEvent();

	/// <summary>
	/// Screens assign a handler here to take the back key; while it is null, the back key opens the
	/// quit popup instead.
	/// </summary>
	static public GameControlEvent backBtnClicked;

    /// <summary>
    /// Keys read from the first element of the bonus JSON array.
    /// </summary>
    private readonly string bonusFairyStone = "bonusFairyStone";
    private readonly string bonusTimeStone = "bonusTimeStone";
    private readonly string nickName = "nickName";

    /// <summary>
    /// Runs when the backup login completes. It parses bonusData, takes the nickname and both stone
    /// amounts from element 0, grants each positive amount and lists it on its own line in a single
    /// popup. Both amounts at zero grant nothing and show no popup.
    /// </summary>
    private void GetBonus()
    {
        string jsonString = BackupData.bonusData;

        if(!string.IsNullOrEmpty(jsonString))
        {
            SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonString);

            int fairyStone = node[0][bonusFairyStone].AsInt;
            int timeStone = node[0][bonusTimeStone].AsInt;

            GameData.nickName = node[0][nickName].Value;

            if(fairyStone>0 || timeStone>0)
            {
                System.Text.StringBuilder pb = new System.Text.StringBuilder();

                if(fairyStone>0)
                {
                    string fairyStoneText = string.Format(LocalizedString.val(LocalizedString.TextKey.BonusFairyStone), fairyStone);

                    pb.Append(fairyStoneText);
                    pb.Append("\n");

                    ItemData.AddFairyStone(fairyStone);
                }

                if(timeStone >0)
                {
                    string timeStoneText = string.Format(LocalizedString.val(LocalizedString.TextKey.BonusTimeStone), timeStone);
                    pb.Append(timeStoneText);

                    ItemData.AddTimeStone(timeStone);
                }

                PopUpControl.Show(LocalizedString.val(LocalizedString.TextKey.BonusTitle), pb.ToString(), LocalizedString.val(LocalizedString.TextKey.OK), null);
            }
        }
    }


    public enum ViewMode
    {
        main,
        popup,
        setting,
        equipSetting

    }

    public static ViewMode currentView;

    /// <summary>
    /// A time scale of 0 freezes anything driven by scaled time.
    /// </summary>
    private void Pause()
    {
        Time.timeScale = 0;

    }
    /// <summary>
    /// Called one second after Start; with _balanaceCalculate set, it also logs the gold costs
    /// computed for both levels.
    /// </summary>
    private void LvUp()
    {
        GameData.HeroAttackLV = _HeroAttackLv;
        GameData.HeroHpLv = _HeroHPLv;

        if (_balanaceCalculate)
        {
            long attack = BalanceData.AttackGoldCalculate(_HeroAttackLv);
            long hp = BalanceData.AttackGoldCalculate(_HeroHPLv);

            UnityEngine.Debug.Log(DevLog.Log = "attack Cost : " + attack + " hp Cost : " + hp);

        }
    }

    /// <summary>
    /// Adds GoldAmount gold, ItemAmount of every ItemSort value including PotionLv2, and a fixed
    /// 10000 fairy stones.
    /// </summary>
    private void AddItems()
    {
        if (isDevMode)
        {
            Debug.Log("addItem");
            ItemData.AddGold(GoldAmount);

            int count = System.Enum.GetNames(typeof(ItemData.ItemSort)).Length;

            for(int i =0;i<count;i++)
            {
                ItemData.ItemSort sort = (ItemData.ItemSort)i;

                ItemData.Instance.addItem(ItemAmount, sort.ToString());
            }

            ItemData.AddFairyStone(10000);

        }
    }

    private void BackBtnActive()
    {
        backBtnActive = false;
    }
	
	/// <summary>
	/// GetKey stays true on every frame while the key is held, so backBtnActive blocks repeats.
	/// With a handler set, the flag clears after one second; otherwise it stays set until the quit
	/// popup calls BackBtnActive.
	/// </summary>
	void Update ()
    {

        if(Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape) && !backBtnActive)
            {
                backBtnActive = true;

                if (backBtnClicked != null)
                {
                    Invoke("BackBtnActive", 1);
                    backBtnClicked();
                }
                else
                {


                    TerminateApp();
                }
            }
        }
        else
        {
            if(isDevMode)
            {
                if (Input.GetKey("up") && !backBtnActive)
                {
                    backBtnActive = true;

                    if (backBtnClicked != null)
                    {
                        Invoke("BackBtnActive", 1);
                        backBtnClicked();
                    }
                    else
                    {


                        TerminateApp();
                    }
                }
            }

        }
	}

    private void TerminateApp()
    {
        // BackBtnActive and quit are passed in the same order as the No and Yes labels.
        PopUpControl.Show(LocalizedString.val(LocalizedString.TextKey.Terminate), LocalizedString.val(LocalizedString.TextKey.AutoSave),LocalizedString.val(LocalizedString.TextKey.No),LocalizedString.val(LocalizedString.TextKey.Yes),BackBtnActive,quit);
    }

    private void quit()
    {

        GameCenterControl.Autosave();

    }

    /// <summary>
    /// When dev mode is off, the dev UI is hidden if assigned. When on, the last space-separated
    /// token of the OS string is logged; "A B C" gives "C".
    /// </summary>
    public void setDevMode()
    {

		if (!_isDevMode) 
		{
            if(devUI !=null)
            {
                devUI.SetActive(false);
            }
		}
        else
        {
            UnityEngine.Debug.Log("Systeminfo : " + SystemInfo.operatingSystem);

            string[] splits = SystemInfo.operatingSystem.Split(' ');

            UnityEngine.Debug.Log("Systeminfo : " + splits.Length);

            string osVersion = splits[splits.Length-1];

            UnityEngine.Debug.Log("Systeminfo : " + osVersion);
        }

	}



    public void getGameData()
    {
    }


}
