/*
 * Stores the player's persistent progress as static properties, each reading or writing one key
 * under the "gameData" node of SaveData.data and holding every value as text. Getters fall back to
 * a fixed default when the key is absent. Setters write the string and call SaveData.save() at
 * once, so each assignment is its own save. Several setters raise a static GameDataEvent so
 * listeners can refresh, and attack point, max HP and upgrade costs are computed from levels
 * through UpgradeData rather than read back. Account names go to PlayerPrefs, and CurrentStage is
 * also passed through SecureData.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Derives from MonoBehaviour only so Instance can hand out a scene component; every data member is
/// static and works without an instance.
/// </summary>
public class GameData : MonoBehaviour
{
	/// <summary>
	/// Static events raised by the matching setters after the new string is written into
	/// SaveData.data, so a handler that reads the property already sees the new value; some fire
	/// before save() runs and some after. Being static, they keep their handlers until those
	/// handlers are removed.
	/// </summary>
	public static event GameDataEvent heroSpeedUpEvent;
	public static event GameDataEvent heroAttackUpEvent;
	public static event GameDataEvent heroCriticalRateEvent;
	public static event GameDataEvent heroHpUpEvent;
	public static event GameDataEvent slaveSpeedUpEvent;
	public static event GameDataEvent CraftSkillUpgradeEvent;

	public static event GameDataEvent fairyCountChanged;
	public static event GameDataEvent fairyRewardLvChanged;
	public static event GameDataEvent fairyRewardAmountGoldChanged;

	public static event GameDataEvent addedFairyEvent;

	public delegate void GameDataEvent();

	/// <summary>
	/// Cached component returned by Instance; filled lazily on first access.
	/// </summary>
	static GameData _instance;

	public static GameData Instance
	{
		get
		{
			// Unity's overloaded bool test is also false for a destroyed component, so a stale
			// reference left after a scene unload triggers a fresh search.
			if (!_instance)
			{
				_instance = FindObjectOfType(typeof(GameData)) as GameData;
				// No GameData exists in the scene, so a GameObject named GameController is created
				// to carry one; the getter therefore never returns null.
				if (!_instance)
				{
					var controller = new GameObject{name = "GameController"};
					_instance = controller.AddComponent(typeof(GameData)) as GameData;
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// Key strings under which values are persisted. The text itself is what is stored, so changing
	/// any of these makes existing saves fall back to defaults.
	/// </summary>
	static readonly string currentStage_key = "currentStage";

	/// <summary>
	/// Name of the node in SaveData.data that holds every SaveData-backed key of this class.
	/// </summary>
	static readonly string gameDataFileName = "gameData";

	static readonly string heroAttackSpeed_key = "attackSpeed";

	static readonly string heroCriticalRate_key = "criticalRate";
	static readonly string heroCurrentHP_key = "heroCurrentHP";

	static readonly string heroHPLV_key = "heroHPLV";

	static string CurrentVer_key = "CurrentVer";

	static readonly string heroAttackLv_key = "heroAttackLv";
	static readonly string heroAttackPoint_key = "attackPoint";

	static readonly string heroPowerUpgradeCost_key = "heroPowerUpgradeCost";
	static readonly string HeroMaxHp_key = "HeroMaxHP";
	static readonly string HeroHpUpgradeCost_key = "HeroHpUpgradeCost";

	static readonly string currentDealLv_Key = "currentDealLv";

	static readonly string DragonPotionCoolTime_key = "DragonPotionCoolTime_play";

	static readonly string currentCraftLv_key = "currentCraftLv";

	static readonly string PotionLv_key = "PotionLv";
	static readonly string PotionCoolTime1_key = "PotionCoolTime1_play";
	static readonly string PotionCoolTime2_key = "PotionCoolTime2_play";
	static readonly string PotionHealAmount_key = "PotionHealAmount";
	static readonly string PotionUpgradeCost_key = "PotionUpgradeCost";

	static readonly string BlessRemainTime_key = "BlessRemainTime";
	static readonly string freeFairyBless_key = "freeFairyBless";

	static readonly string isProVer_key = "isProVer";

	static readonly string SlaveSpeedLv_key = "SlaveSpeed";

	static readonly string TimeStoneShow_key = "TimeStoneShow"; //상점에서 타임스톤 보여주기.

	static readonly string FairyCount_key = "FariyCount"; //후원요정.
	static readonly string FairyRewardAmount_key = "FairyRewardAmount"; //후원요정.
	static readonly string FairyRewardLv_key = "FairyRewardLv"; //후원요정.
	static readonly string AddedFairyLv_key = "AddedFairyLv";
	static readonly string AddedFairyCount_key = "AddedFairyCount";
	/// <summary>
	/// Public, unlike the other keys, so other classes can address this entry directly.
	/// </summary>
	public static readonly string AdCoolTime_key = "AdCoolTime_play";

	static string BugReward_key = "BugReward";
	static string gamecenter_id_key = "gamecenter_id";
	static string gamecenter_name_key = "gamecenter_name";
	static string nickName_key = "nickName";
	static string policyok_key = "policyok";
	static string privacyok_key = "privacyok";
	static string enemyDied_key = "EnemyDied";
	static string nowEquipChange_key = "nowEquipChange";
	static string addFariyCoinFlag_key = "addFariyCoinFlag";
	static string nowLogInFlag_key = "nowLogInFlag";
	static string GameId_key = "GameId";

	/// <summary>
	/// Resets progress by going through each setter, so every line saves on its own and setters
	/// with events call their handlers during the reset; a final save() follows. Slave speed, fairy
	/// reward level, added fairies, ad cooldown, flags and account fields are left as they are.
	/// </summary>
	public static void GameDataReset()//데이타 들고있는 Data를 리셋시키는것.
	{
		GameData.CurrentStage = 1;
		GameData.HeroAttackSpeed = 1;
		GameData.HeroAttackLV = 1;
		GameData.HeroAttackPoint = UpgradeData.HeroAttackPointBase;
		GameData.HeroCriticalRate = 3;
		GameData.HeroAttackPointUpgradeCost = UpgradeData.PowerUpgradeBaseCost;
		GameData.HeroMaxHP = UpgradeData.HeroBasicHp;
		GameData.HeroCurrentHP = 10;
		GameData.HeroHpLv = 1;
		GameData.HeroHpUpgradeCost = UpgradeData.HeroHPBasicCost;
		GameData.currentDealLv = 1;
		GameData.DragonPotionCoolTime = 0;
		// CurrentPotionLv's setter steps PotionHealAmount and PotionUpgradeCost from their stored
		// values, so those two are reset after it; in the reverse order they would end one step
		// above their base values.
		GameData.CurrentPotionLv = 1;
		GameData.PotionCoolTime1 = 0;
		GameData.PotionCoolTime2 = 0;
		GameData.FairyCount = 0;
		GameData.FairyRewardAmount = 0;
		GameData.currentCraftLv = 1;

		GameData.PotionHealAmount = UpgradeData.PotionBasicHealAmount;
		GameData.PotionUpgradeCost = UpgradeData.PotionUpgradeBasicCost;
		GameData.BlessRemainTime = 0;
		GameData.freeFairyBless = false;
		GameData.TimeStoneShow = 0;
		// The fairy attack level lives in FairyAttackData but is reset here along with the rest.
		FairyAttackData.FairyAttackLv = 1;

		SaveData.save();
	}

	#region Gamedata Class variable
	/// <summary>
	/// The one property with a tamper check: the saved value, or 1 when absent, goes to
	/// SecureData.checkMemoryHack, and when that returns true the app quits and 0 is returned.
	/// </summary>
	public static ObscuredInt CurrentStage
	{
		get
		{
			ObscuredInt obscureValue = 1;
			if (SaveData.data[gameDataFileName][currentStage_key] != null)
			{
				obscureValue = SaveData.data[gameDataFileName][currentStage_key].AsInt;
			}
			if (SecureData.checkMemoryHack(obscureValue, currentStage_key))
			{
				Application.Quit();
				return 0;
			}
			return obscureValue;
		}
		set
		{
			// The value is written and saved first, then passed to SecureData.saveSecureData under
			// the same key that the getter hands to checkMemoryHack.
			SaveData.data[gameDataFileName][currentStage_key] = value + "";
			SaveData.save();
			SecureData.saveSecureData(value, currentStage_key);
		}
	}

	/// <summary>
	/// Stays 0 until a version has been stored; no event is raised on change.
	/// </summary>
	public static float CurrentVer
	{
		get
		{
			float CurrentVerValue = 0;
			if (SaveData.data[gameDataFileName][CurrentVer_key] != null)
			{
				CurrentVerValue = SaveData.data[gameDataFileName][CurrentVer_key].AsFloat;
			}
			return CurrentVerValue;
		}
		set
		{
			SaveData.data[gameDataFileName][CurrentVer_key] = value + "";
			SaveData.save();
		}

	}

	/// <summary>
	/// Defaults to 1 when never stored.
	/// </summary>
	public static float HeroAttackSpeed
	{
		get
		{
			float HeroAttackSpeedValue = 1;
			if (SaveData.data[gameDataFileName][heroAttackSpeed_key] != null)
			{
				HeroAttackSpeedValue = SaveData.data[gameDataFileName][heroAttackSpeed_key].AsFloat;
			}
			return HeroAttackSpeedValue;
		}
		set
		{
			SaveData.data[gameDataFileName][heroAttackSpeed_key] = value + "";
			// The handler runs after the write but before save(), unlike HeroHpLv and
			// currentCraftLv, which save first.
			if(heroSpeedUpEvent != null)
			{
				heroSpeedUpEvent();
			}
			SaveData.save();
		}
	}

	/// <summary>
	/// Defaults to 1. HeroAttackPoint and HeroAttackPointUpgradeCost are both computed from this
	/// level, so raising it is what changes attack and its price.
	/// </summary>
	public static int HeroAttackLV
	{
		get
		{
			int HeroAttackLVValue = 1;
			if (SaveData.data[gameDataFileName][heroAttackLv_key] != null)
			{
				HeroAttackLVValue = SaveData.data[gameDataFileName][heroAttackLv_key].AsInt;
			}
			return HeroAttackLVValue;
		}
		set
		{
			SaveData.data[gameDataFileName][heroAttackLv_key] = value + "";
			if(heroAttackUpEvent != null)
			{
				heroAttackUpEvent();
			}
			SaveData.save();
		}
	}

	public static long HeroAttackPoint
	{
		get
		{
			// Computed from HeroAttackLV by UpgradeData.HeroAttackPoint, not read from the
			// attackPoint entry.
			return UpgradeData.HeroAttackPoint(HeroAttackLV);
		}
		set
		{
			SaveData.data[gameDataFileName][heroAttackPoint_key] = value + "";
			SaveData.save();
		}
	}

	public static float HeroCriticalRate
	{
		get
		{
			// Defaults to 3 when never stored, the same value GameDataReset writes.
			float HeroCriticalRateValue = 3;
			if (SaveData.data[gameDataFileName][heroCriticalRate_key] != null)
			{
				HeroCriticalRateValue = SaveData.data[gameDataFileName][heroCriticalRate_key].AsFloat;
			}
			return HeroCriticalRateValue;
		}
		set
		{
			SaveData.data[gameDataFileName][heroCriticalRate_key] = value + "";
			if(heroCriticalRateEvent != null)
			{
				heroCriticalRateEvent();
			}
			SaveData.save();
		}
	}

	public static long HeroAttackPointUpgradeCost
	{
		get
		{
			// Computed from HeroAttackLV, not read from the saved cost entry.
			return UpgradeData.HeroAttackUpgradeCost(HeroAttackLV);
		}
		set
		{
			SaveData.data[gameDataFileName][heroPowerUpgradeCost_key] = value + "";
			SaveData.save();
		}
	}

	public static long HeroMaxHP
	{
		get
		{
			// Computed from HeroHpLv by UpgradeData.HeroMaxHp, not read from the HeroMaxHP entry.
			return UpgradeData.HeroMaxHp(HeroHpLv);
		}
		set
		{
			SaveData.data[gameDataFileName][HeroMaxHp_key] = value + "";
			SaveData.save();
		}
	}

	public static long HeroCurrentHP
	{
		get
		{
			// Defaults to 10. Long values are parsed from the raw string with Convert.ToInt64
			// instead of the int-returning AsInt, keeping the full 64-bit range; a non-numeric
			// entry throws FormatException.
			long HeroCurrentHPValue = 10;
			if (SaveData.data[gameDataFileName][heroCurrentHP_key] != null)
			{
				HeroCurrentHPValue = System.Convert.ToInt64(SaveData.data[gameDataFileName][heroCurrentHP_key].Value);
			}
			return HeroCurrentHPValue;
		}
		set
		{
			SaveData.data[gameDataFileName][heroCurrentHP_key] = value + "";
			SaveData.save();
		}
	}



	public static int HeroHpLv
	{
		get
		{
			int HeroHpLvValue = 1;
			if (SaveData.data[gameDataFileName][heroHPLV_key] != null)
			{
				HeroHpLvValue = SaveData.data[gameDataFileName][heroHPLV_key].AsInt;
			}
			return HeroHpLvValue;
		}
		set
		{
			// Saves before raising heroHpUpEvent, so handlers see a value already written by
			// save().
			SaveData.data[gameDataFileName][heroHPLV_key] = value + "";
			SaveData.save();

			if (heroHpUpEvent != null)
			{
				heroHpUpEvent();
			}
		}
	}

	public static long HeroHpUpgradeCost
	{
		get
		{
			// Computed from HeroHpLv, not read from the saved cost entry.
			return UpgradeData.HeroHpUpgradeCost(HeroHpLv);
		}
		set
		{
			SaveData.data[gameDataFileName][HeroHpUpgradeCost_key] = value + "";
			SaveData.save();
		}
	}
	public static int currentDealLv
	{
		get
		{
			// Defaults to 1 when never stored.
			int currentSkillLv = 1;
			if (SaveData.data[gameDataFileName][currentDealLv_Key] != null)
			{
				currentSkillLv = SaveData.data[gameDataFileName][currentDealLv_Key].AsInt;
			}
			return currentSkillLv;
		}
		set
		{
			Debug.Log("PurchaseGold :" + FairyCell.PurchaseGold);
			SaveData.data[gameDataFileName][currentDealLv_Key] = value + "";
			SaveData.save();

		}
	}

	public static float DealRate
	{
		get
		{
			// Grows linearly with currentDealLv: with UpgradeData.DealRate at 0.1 and level 3, the
			// result is 1 + 0.3 = 1.3. At level 0 it is exactly 1.
			return 1 + (UpgradeData.DealRate * currentDealLv);
		}

	}

	public static int DragonPotionCoolTime
	{
		get
		{
			// Defaults to 0, so an absent entry counts as no cooldown pending.
			int dragonPotionCoolTime = 0;
			if (SaveData.data[gameDataFileName][DragonPotionCoolTime_key] != null)
			{
				dragonPotionCoolTime = SaveData.data[gameDataFileName][DragonPotionCoolTime_key].AsInt;
			}
			return dragonPotionCoolTime;

		}
		set
		{
			SaveData.data[gameDataFileName][DragonPotionCoolTime_key] = value + "";
			SaveData.save();
		}
	}

	public static int currentCraftLv
	{
		get
		{
			// Defaults to 1. CraftUpgradeCost is computed from this level, and
			// CraftSkillUpgradeEvent fires after the save.
			int currentCraftLv = 1;
			if (SaveData.data[gameDataFileName][currentCraftLv_key] != null)
			{
				currentCraftLv = SaveData.data[gameDataFileName][currentCraftLv_key].AsInt;
			}
			return currentCraftLv;
		}
		set
		{
			SaveData.data[gameDataFileName][currentCraftLv_key] = value + "";
			SaveData.save();
			if (CraftSkillUpgradeEvent != null)
			{
				CraftSkillUpgradeEvent();
			}

		}
	}

	public static long CraftUpgradeCost
	{
		get
		{
			long baseCost = 100;
			// Grows with the square of the level: level times rate times 100 times level again.
			// With level 3 and a rate of 2, (3 * 2) * 100 * 3 = 1800.
			return (currentCraftLv * UpgradeData.CraftUpgradeCostRate) * baseCost * currentCraftLv;
		}

	}

	public static int CurrentPotionLv
	{
		get
		{
			// Defaults to 1 when never stored.
			int PotionLv = 1;
			if (SaveData.data[gameDataFileName][PotionLv_key] != null)
			{
				PotionLv = SaveData.data[gameDataFileName][PotionLv_key].AsInt;
			}
			return PotionLv;
		}
		set
		{
			SaveData.data[gameDataFileName][PotionLv_key] = value + "";
			// Each assignment applies one upgrade step whatever the new level is: the heal amount
			// steps from its current value, and the cost from the current cost and the new level.
			// Assigning the same level twice applies two steps, so it is assigned once per level
			// gained.
			long currentPotionAmount = PotionHealAmount;
			PotionHealAmount = UpgradeData.PotionAmount(currentPotionAmount);
			long currentPotionCost = PotionUpgradeCost;
			PotionUpgradeCost = UpgradeData.PotionUpgradeCost(currentPotionCost, value);
			SaveData.save();
		}
	}

	public static int PotionCoolTime1
	{
		get
		{
			// Defaults to 0; both potion cooldowns are plain ints with no event.
			int coolTime1 = 0;
			if (SaveData.data[gameDataFileName][PotionCoolTime1_key] != null)
			{
				coolTime1 = SaveData.data[gameDataFileName][PotionCoolTime1_key].AsInt;
			}
			return coolTime1;
		}
		set
		{
			SaveData.data[gameDataFileName][PotionCoolTime1_key] = value + "";
			SaveData.save();
		}
	}

	public static int PotionCoolTime2
	{
		get
		{
			int coolTime2 = 0;
			if (SaveData.data[gameDataFileName][PotionCoolTime2_key] != null)
			{
				coolTime2 = SaveData.data[gameDataFileName][PotionCoolTime2_key].AsInt;
			}
			return coolTime2;
		}
		set
		{
			SaveData.data[gameDataFileName][PotionCoolTime2_key] = value + "";
			SaveData.save();
		}
	}


	public static long PotionHealAmount
	{
		get
		{
			// Falls back to UpgradeData.PotionBasicHealAmount when never stored, and is parsed
			// through Convert.ToInt64 to keep the long range.
			long healAmount = UpgradeData.PotionBasicHealAmount;
			if (SaveData.data[gameDataFileName][PotionHealAmount_key] != null)
			{
				healAmount = System.Convert.ToInt64(SaveData.data[gameDataFileName][PotionHealAmount_key].Value);
			}
			return healAmount;
		}
		set
		{
			SaveData.data[gameDataFileName][PotionHealAmount_key] = value + "";
			SaveData.save();
		}
	}

	public static long PotionUpgradeCost
	{
		get
		{
			// Falls back to UpgradeData.PotionUpgradeBasicCost when never stored.
			long potionCost = UpgradeData.PotionUpgradeBasicCost;
			if (SaveData.data[gameDataFileName][PotionUpgradeCost_key] != null)
			{
				potionCost = System.Convert.ToInt64(SaveData.data[gameDataFileName][PotionUpgradeCost_key].Value);
			}
			return potionCost;
		}
		set
		{
			SaveData.data[gameDataFileName][PotionUpgradeCost_key] = value + "";
			SaveData.save();
		}
	}

	public static int BlessRemainTime
	{
		get
		{
			// Defaults to 0; NowBlessTime treats 0 and negatives as no blessing.
			int remainTime = 0;
			if (SaveData.data[gameDataFileName][BlessRemainTime_key] != null)
			{
				remainTime = SaveData.data[gameDataFileName][BlessRemainTime_key].AsInt;
			}
			return remainTime;
		}
		set
		{
			SaveData.data[gameDataFileName][BlessRemainTime_key] = value + "";
			SaveData.save();
		}
	}
	public static bool NowBlessTime
	{
		get
		{
			bool blessTime = false;

			// True only for a strictly positive remaining time, so a counter that overshoots to -1
			// still reads as ended.
			if (GameData.BlessRemainTime > 0)
			{
				blessTime = true;

			}
			return blessTime;
		}
	}
	public static bool freeFairyBless
	{
		get
		{
			// Booleans are stored as the text of value + "", that is "True" or "False", and
			// default to false when absent.
			bool isfreebless = false;
			if (SaveData.data[gameDataFileName][freeFairyBless_key] != null)
			{

				isfreebless = SaveData.data[gameDataFileName][freeFairyBless_key].AsBool;
			}
			return isfreebless;
		}

		set
		{
			SaveData.data[gameDataFileName][freeFairyBless_key] = value + "";
			SaveData.save();
		}
	}

	public static bool isPro //프로버전이냐 아니냐.
	{
		get
		{
			bool proVer = true;
			if (SaveData.data[gameDataFileName][isProVer_key] != null)
			{
				proVer = SaveData.data[gameDataFileName][isProVer_key].AsBool;
			}
			return true;
		}
		set
		{
			SaveData.data[gameDataFileName][isProVer_key] = value + "";
			SaveData.save();
		}
	}

	public static int SlaveSpeedLv
	{
		get
		{
			// Starts at 0, unlike most other levels here, which start at 1; level 0 means no speed
			// bonus.
			int speedLv = 0;
			if (SaveData.data[gameDataFileName][SlaveSpeedLv_key] != null)
			{
				speedLv = SaveData.data[gameDataFileName][SlaveSpeedLv_key].AsInt;
			}
			return speedLv;
		}
		set
		{
			int tempSpeedLv = value;
			// Only the upper bound is enforced: with a maximum of 10, assigning 12 stores 10,
			// while negative values are stored as given.
			if (tempSpeedLv >= UpgradeData.MaxSlaveSpeedLv)
			{
				tempSpeedLv = UpgradeData.MaxSlaveSpeedLv;
			}
			SaveData.data[gameDataFileName][SlaveSpeedLv_key] = tempSpeedLv + "";
			SaveData.save();
			if(slaveSpeedUpEvent != null)
			{
				slaveSpeedUpEvent();
			}
		}
	}

	public static float AddedSlaveSpeed
	{
		get
		{
			float speedUpRate = 1;
			// Level 0 or below leaves the multiplier at 1. Otherwise it is 1 + SlaveSpeedUpAmount
			// * level; with an amount of 0.05 at level 4 that is 1.2.
			if (SlaveSpeedLv > 0)
			{
				speedUpRate = 1 + (UpgradeData.SlaveSpeedUpAmount * SlaveSpeedLv);
			}
			return speedUpRate;
		}
	}

	public static int SlaveSpeedUpgradeAmountFairyStone
	{
		get
		{
			int amount = UpgradeData.SlaveSpeedUpStoneAmount;
			// Cost of the next level: the base stone amount times (level + 1), so level 0 pays one
			// base amount and level 2 pays three.
			return amount * (SlaveSpeedLv + 1);
		}
	}

	public static int TimeStoneShow
	{
		get
		{
			int level = 0;
			if (SaveData.data[gameDataFileName][TimeStoneShow_key] != null)
			{
				level = SaveData.data[gameDataFileName][TimeStoneShow_key].AsInt;
			}
			return level;
		}
		set
		{

			SaveData.data[gameDataFileName][TimeStoneShow_key] = value + "";
			SaveData.save();
		}
	}

	public static int FairyCount // 광고시청에 따라.
	{
		get
		{
			// Defaults to 0; fairyCountChanged fires after the save.
			int count = 0;
			if (SaveData.data[gameDataFileName][FairyCount_key] != null)
			{
				count = SaveData.data[gameDataFileName][FairyCount_key].AsInt;
			}
			return count;

		}
		set
		{
			SaveData.data[gameDataFileName][FairyCount_key] = value + "";
			SaveData.save();
			if (fairyCountChanged != null)
			{
				fairyCountChanged();
			}
		}

	}
	public static long FairyRewardAmount // 요정 보상금액.
	{
		get
		{
			// Parsed through Convert.ToInt64 to keep the long range; fairyRewardAmountGoldChanged
			// fires after the save.
			long amount = 0;
			if (SaveData.data[gameDataFileName][FairyRewardAmount_key] != null)
			{
				amount = System.Convert.ToInt64(SaveData.data[gameDataFileName][FairyRewardAmount_key].Value);
			}
			return amount;

		}
		set
		{
			SaveData.data[gameDataFileName][FairyRewardAmount_key] = value + "";
			SaveData.save();
			if (fairyRewardAmountGoldChanged != null)
			{

				fairyRewardAmountGoldChanged();
			}
		}

	}

	public static int FairyRewardLv //요정 보상레벨 광고시청등에 따른 보상 레벨.
	{
		get
		{
			// Defaults to 1; fairyRewardLvChanged fires after the save.
			int level = 1;
			if (SaveData.data[gameDataFileName][FairyRewardLv_key] != null)
			{
				level = SaveData.data[gameDataFileName][FairyRewardLv_key].AsInt;
			}
			return level;

		}
		set
		{
			SaveData.data[gameDataFileName][FairyRewardLv_key] = value + "";
			SaveData.save();
			if (fairyRewardLvChanged != null)
			{
				fairyRewardLvChanged();
			}
		}

	}
	public static int AddedFairyLv
	{
		get
		{
			// Defaults to 1 when never stored.
			int level = 1;
			if (SaveData.data[gameDataFileName][AddedFairyLv_key] != null)
			{
				level = SaveData.data[gameDataFileName][AddedFairyLv_key].AsInt;
			}
			return level;
		}
		set
		{
			// Each assignment adds UpgradeData.AddedFairyAmount to AddedFairyCount, whatever level
			// is given, so it is set once per level gained. AddedFairyCount saves inside its own
			// setter, so one assignment here saves twice before addedFairyEvent fires.
			int amount = UpgradeData.AddedFairyAmount;
			int count = GameData.AddedFairyCount;
			GameData.AddedFairyCount = count + amount;

			SaveData.data[gameDataFileName][AddedFairyLv_key] = value + "";
			SaveData.save();
			if (addedFairyEvent != null)
			{
				addedFairyEvent();
			}
		}
	}

	public static int AddedFairyCount
	{
		get
		{
			// Defaults to 0 and raises no event; AddedFairyLv's setter is what grows it.
			int count = 0;
			if (SaveData.data[gameDataFileName][AddedFairyCount_key] != null)
			{
				count = SaveData.data[gameDataFileName][AddedFairyCount_key].AsInt;
			}
			return count;
		}
		set
		{
			SaveData.data[gameDataFileName][AddedFairyCount_key] = value + "";
			SaveData.save();
		}
	}
	public static int AdCoolTime
	{
		get
		{
			// Defaults to 0; its key is public for use outside this class.
			int coolTime = 0;
			if (SaveData.data[gameDataFileName][AdCoolTime_key] != null)
			{
				coolTime = SaveData.data[gameDataFileName][AdCoolTime_key].AsInt;
			}
			return coolTime;
		}
		set
		{
			SaveData.data[gameDataFileName][AdCoolTime_key] = value + "";
			SaveData.save();
		}
	}

	public static bool BugReward
	{
		get
		{
			// Defaults to false until set.
			bool bugReward = false;
			if (SaveData.data[gameDataFileName][BugReward_key] != null)
			{
				bugReward = SaveData.data[gameDataFileName][BugReward_key].AsBool;
			}
			return bugReward;
		}
		set
		{
			SaveData.data[gameDataFileName][BugReward_key] = value + "";
			SaveData.save();
		}


	}

	public static string gamecenter_id
	{
		get
		{
			// Kept only in PlayerPrefs, not in SaveData. PlayerPrefs.GetString returns an empty
			// string when the key was never set.
			return PlayerPrefs.GetString(gamecenter_id_key);
		}
		set
		{
			PlayerPrefs.SetString(gamecenter_id_key, value);
			PlayerPrefs.Save();
		}
	}
	public static string gamecenter_name
	{
		get
		{
			return PlayerPrefs.GetString(gamecenter_name_key);
		}
		set
		{
			PlayerPrefs.SetString(gamecenter_name_key, value);
			PlayerPrefs.Save();
		}
	}
	public static string nickName
	{
		get
		{
			// PlayerPrefs is checked first; only when it is empty does the SaveData copy supply
			// the name. With neither stored, the result is the empty string from PlayerPrefs.
			string name = PlayerPrefs.GetString(nickName_key);
			if (string.IsNullOrEmpty(name) && SaveData.data[gameDataFileName][nickName_key] != null)
			{
				name = SaveData.data[gameDataFileName][nickName_key].Value;
			}
			return name;
		}
		set
		{
			// Both stores are written so either one can supply the name later.
			SaveData.data[gameDataFileName][nickName_key] = value;
			SaveData.save();
			PlayerPrefs.SetString(nickName_key, value);
			PlayerPrefs.Save();
		}
	}

	public static bool policyok
	{
		get
		{
			// Consent flags default to false until set, and each change is saved at once.
			bool policyok = false;
			if (SaveData.data[gameDataFileName][policyok_key] != null)
			{
				policyok = SaveData.data[gameDataFileName][policyok_key].AsBool;
			}
			return policyok;
		}
		set
		{
			SaveData.data[gameDataFileName][policyok_key] = value + "";
			SaveData.save();
		}


	}
	public static bool privacyok
	{
		get
		{
			bool privacyok = false;
			if (SaveData.data[gameDataFileName][privacyok_key] != null)
			{
				privacyok = SaveData.data[gameDataFileName][privacyok_key].AsBool;
			}
			return privacyok;
		}
		set
		{
			SaveData.data[gameDataFileName][privacyok_key] = value + "";
			SaveData.save();
		}


	}

	public static bool enemyDied
	{
		get
		{
			// Defaults to false; every write saves immediately.
			bool died = false;
			if (SaveData.data[gameDataFileName][enemyDied_key] != null)
			{
				died = SaveData.data[gameDataFileName][enemyDied_key].AsBool;
			}
			return died;
		}
		set
		{
			SaveData.data[gameDataFileName][enemyDied_key] = value + "";
			SaveData.save();
		}
	}

	public static bool nowEquipChange
	{
		get
		{
			// Defaults to false until set.
			bool equiped = false;
			if (SaveData.data[gameDataFileName][nowEquipChange_key] != null)
			{
				equiped = SaveData.data[gameDataFileName][nowEquipChange_key].AsBool;
			}
			return equiped;
		}
		set
		{
			SaveData.data[gameDataFileName][nowEquipChange_key] = value + "";
			SaveData.save();
		}
	}

	public static bool addFariyCoinFlag
	{
		get
		{
			// Defaults to false until set.
			bool flag = false;
			if (SaveData.data[gameDataFileName][addFariyCoinFlag_key] != null)
			{
				flag = SaveData.data[gameDataFileName][addFariyCoinFlag_key].AsBool;
			}
			return flag;
		}
		set
		{
			SaveData.data[gameDataFileName][addFariyCoinFlag_key] = value + "";
			SaveData.save();
		}
	}
	public static bool nowLogInFlag
	{
		get
		{
			// Defaults to false until set.
			bool nowlogin = false;
			if (SaveData.data[gameDataFileName][nowLogInFlag_key] != null)
			{
				nowlogin = SaveData.data[gameDataFileName][nowLogInFlag_key].AsBool;
			}
			return nowlogin;
		}
		set
		{
			SaveData.data[gameDataFileName][nowLogInFlag_key] = value + "";
			SaveData.save();
		}
	}
	public static string GameId
	{
		get
		{
			// Returns an empty string when no id has been stored.
			string str = string.Empty;
			if (SaveData.data[gameDataFileName][GameId_key] != null)
			{
				var firstBuy = SaveData.data[gameDataFileName][GameId_key];
				str = firstBuy.Value;
			}

			return str;
		}
		set
		{
			SaveData.data[gameDataFileName][GameId_key] = value + "";
			SaveData.save();
		}
	}

	#endregion

}
