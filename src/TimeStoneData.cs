/*
 * Persists the time-stone upgrade levels and their costs as strings under one section of
 * SaveData.data, saving after every write. It derives effect values from these levels using
 * constants in UpgradeData. Each leveled upgrade pairs a level setter, which clamps to a maximum,
 * raises the matching cost by a step and saves, with a cost property whose stored 0 means the base
 * cost. Read-only properties turn levels into multipliers, rates or amounts. The speed, HP and
 * recovery setters also raise static events so listeners can refresh.
 */
using UnityEngine;

public class TimeStoneData : MonoBehaviour
{
	/// <summary>
	/// Section name under SaveData.data that holds every value this class stores; the other keys
	/// name entries inside that section.
	/// </summary>
	static readonly string TimeStoneData_key = "TimeStoneData";
	static readonly string SpeedLv_key = "SpeedLv";	
	static readonly string SpeedUpgradeAmountTimeStone_key = "SpeedUpgradeAmountTimeStone";
	static readonly string HpUpSkill_key = "HpUp";
	static readonly string HpUpSkillUpStoneAmount_key = "HpUpSkillUpStoneAmount";
	static readonly string RecoverHpPerSec_lv_key = "RecoverHpPerSec_lv";
	static readonly string RecoverHpPerSecUpAmount_key = "RecoverHpPerSecUpAmount";
	static readonly string PotionReduceCoolTime_lv_key = "PotionReduceCoolTime_lv";
	static readonly string PotionCooltimeStoneAmount_key = "PotionCooltimeStoneAmount";
	static readonly string currentDragonPotionLv_key = "currentDragonPotionLv";
	static readonly string DragonPotionUpgradeCost_key = "DragonPotionUpgradeCost";
	static readonly string DragonPotionReduceCoolTime_lv_key = "DragonPotionReduceCoolTime_lv";
	static readonly string DragonPotionCooltimeStoneAmount_key = "DragonPotionCooltimeStoneAmount";
	static readonly string TimeTravel_key = "TimeTravel";
	static readonly string clearTime_key = "clearTime";
	static readonly string FingerProtectLv_key = "FingerProtectLv";

    #region event
    /// <summary>
    /// Raised after the matching level is saved, so handlers that read the level see the new value.
    /// </summary>
    public delegate void TimeStoneEvent();
    public static event TimeStoneEvent hpUpEvent;
    public static event TimeStoneEvent heroSpeedUpEvent;
    public static event TimeStoneEvent heroRecoverUpEvent;
    #endregion

    /// <summary>
    /// Clamps the level to TimeStoneSpeedUpMax (30). It reads the current cost, which is the base 5
    /// if none is stored, and saves that plus 1, so the first upgrade stores 6. It then saves the
    /// level and raises heroSpeedUpEvent.
    /// </summary>
    public static int SpeedLv
    {
        set {
            int val = value;
            
            if (val >= UpgradeData.TimeStoneSpeedUpMax)
            {
                val = UpgradeData.TimeStoneSpeedUpMax;
            }
            int upAmount = SpeedUpgradeAmountTimeStone;
            SpeedUpgradeAmountTimeStone = upAmount + UpgradeData.TimeStoneSpeedUpStoneAmountRate;

            saveData(SpeedLv_key, val.ToString());

            if (heroSpeedUpEvent != null)
            {
                heroSpeedUpEvent();
            }
        }

        get {
            return getData(SpeedLv_key);
        }
    }

    /// <summary>
    /// One plus SpeedLv × 10 percent: level 3 gives 30 and a multiplier of 1.3.
    /// </summary>
    public static float AddedSpeed {

		get {

			int amount = SpeedLv * UpgradeData.TimeStoneSpeedUpBase;
			float val = 1 + (amount * 0.01f);
			
			return val;
		}
	}

	/// <summary>
	/// A stored 0 reads as TimeStoneSpeedUpAmountBase (5), and so does a missing entry, because
	/// getData returns 0 for one.
	/// </summary>
	public static int SpeedUpgradeAmountTimeStone {
		set {
			saveData(SpeedUpgradeAmountTimeStone_key, value.ToString());
		}
		
		get {
			int val = getData(SpeedUpgradeAmountTimeStone_key);
			if(val == 0)
			{
				val = UpgradeData.TimeStoneSpeedUpAmountBase;
			}
			return val;
		}
	}

	/// <summary>
	/// Clamps to TimeStoneHpUpMax (100), raises the HP cost by one, saves the level, then raises
	/// hpUpEvent.
	/// </summary>
	public static int HpUpSkillPer_lv {
		set {
			int val = value;
			
			if (val >= UpgradeData.TimeStoneHpUpMax)
			{
				val = UpgradeData.TimeStoneHpUpMax;
			}
			int upAmount = HpUpSkillUpStoneAmount;
			HpUpSkillUpStoneAmount = upAmount + UpgradeData.TimeStoneHpUpStoneAmountRate;

			saveData(HpUpSkill_key, val.ToString());

			if (hpUpEvent != null)
			{
				hpUpEvent();
			}
		}

		get {
			return getData(HpUpSkill_key);
		}
	}

	/// <summary>
	/// Level 4 gives 4 × 10 = 40 and a multiplier of 1.4.
	/// </summary>
	public static float HpUpSkillPer {
		
		get {
			
			int amount = HpUpSkillPer_lv * UpgradeData.TimeStoneHpUpBase;
			float val = 1 + (amount * 0.01f);
			
			return val;
		}
	}

	/// <summary>
	/// A stored or missing 0 reads as the base cost TimeStoneHpUpAmountBase (5).
	/// </summary>
	public static int HpUpSkillUpStoneAmount {
		set {
			saveData(HpUpSkillUpStoneAmount_key, value.ToString());
		}
		
		get {
			int val = getData(HpUpSkillUpStoneAmount_key);
			if(val == 0)
			{
				val = UpgradeData.TimeStoneHpUpAmountBase;
			}
			return val;
		}
	}

	/// <summary>
	/// Clamped with TimeStoneHpUpMax. It raises the recovery cost by one, saves the level, then
	/// raises heroRecoverUpEvent.
	/// </summary>
	public static int RecoverHpPerSec_lv {
		set {
			int val = value;
			
			if (val >= UpgradeData.TimeStoneHpUpMax)
			{
				val = UpgradeData.TimeStoneHpUpMax;
			}
			int upAmount = RecoverHpPerSecUpAmount;
			RecoverHpPerSecUpAmount = upAmount + UpgradeData.TimeStoneRecoverStoneAmountRate;
			
			saveData(RecoverHpPerSec_lv_key, val.ToString());

			if (heroRecoverUpEvent != null)
			{
				heroRecoverUpEvent();
			}
		}
		
		get {
			return getData(RecoverHpPerSec_lv_key);
		}
	}

	/// <summary>
	/// Triangular sum from UpgradeData.TimeStoneReCoverAmount: level 4 gives 1 + 2 + 3 + 4 = 10.
	/// </summary>
	public static int RecoverHpPerSec
	{
		get
		{
			int val = UpgradeData.TimeStoneReCoverAmount(RecoverHpPerSec_lv);

			return val;
		}
	}

	public static int RecoverHpPerSecUpAmount {
		set {
			saveData(RecoverHpPerSecUpAmount_key, value.ToString());
		}
		
		get {
			int val = getData(RecoverHpPerSecUpAmount_key);
			if(val == 0)
			{
				val = UpgradeData.TimeStoneRecoverAmountBase;
			}
			
			return val;
		}
	}

	/// <summary>
	/// Clamps to 20 and raises the cost by one; no event is raised.
	/// </summary>
	public static int PotionReduceCoolTime_lv {
		set {
			int val = value;
			
			if (val >= UpgradeData.TimeStonePotionCoolTimeReduceMax)
			{
				val = UpgradeData.TimeStonePotionCoolTimeReduceMax;
			}
			int upAmount = PotionCooltimeStoneAmount;
			PotionCooltimeStoneAmount = upAmount + UpgradeData.TimeStonePotionCoolTimeReduceStoneAmountRate;
			
			saveData(PotionReduceCoolTime_lv_key, val.ToString());
		}
		
		get {
			return getData(PotionReduceCoolTime_lv_key);
		}
	}

	/// <summary>
	/// The per-level base is 1, so the reduction equals the level: level 7 gives 7.
	/// </summary>
	public static int PotionReduceCoolTime
	{
		get
		{
			int val = PotionReduceCoolTime_lv * UpgradeData.TimeStonePotionCoolTimeReduceBase;
			return val;
		}
	}

	public static int PotionCooltimeStoneAmount {
		set {
			saveData(PotionCooltimeStoneAmount_key, value.ToString());
		}
		
		get {
			int val = getData(PotionCooltimeStoneAmount_key);
			if(val == 0)
			{
				val = UpgradeData.TimeStonePotionCoolTimeReduceUpAmountBase;
			}
			return val;
		}
	}



	/// <summary>
	/// Clamps to 30 and raises DragonPotionUpgradeCost by one before saving the level; no event is
	/// raised.
	/// </summary>
	public static int currentDragonPotionLv {
		
		set {

            int val = value;

			if (val >= UpgradeData.TimeStoneDragonPotionEffectUpMax)
			{
				val = UpgradeData.TimeStoneDragonPotionEffectUpMax;
			}
            int upAmount = DragonPotionUpgradeCost;
            DragonPotionUpgradeCost = upAmount + UpgradeData.TimeStoneDragonPotionEffectUpStoneAmountRate;

			saveData(currentDragonPotionLv_key, val.ToString());
		}
		
		get {
			return getData(currentDragonPotionLv_key);
		}
	}

	/// <summary>
	/// Base 2.0 plus 0.3 per level (30 × 0.01): level 5 gives 2.0 + 1.5 = 3.5.
	/// </summary>
	public static float DragonPotionPowerUpEffect
	{
		get
		{
			float val = UpgradeData.DragonPotionBaseEffect + (currentDragonPotionLv * UpgradeData.TimeStoneDragonPotionEffectUpBase * 0.01f);
			return val;
		}
	}

	public static int DragonPotionUpgradeCost {
		set {
			saveData(DragonPotionUpgradeCost_key, value.ToString());
		}
		
		get {
			int val = getData(DragonPotionUpgradeCost_key);
			if(val == 0)
			{
                val = UpgradeData.TimeStoneDragonPotionEffectUpUpAmountBase;
			}
			return val;
		}
	}




	/// <summary>
	/// Clamps to 18 and raises DragonPotionCooltimeStoneAmount by one before saving.
	/// </summary>
	public static int DragonPotionReduceCoolTime_lv {
		set {
			int val = value;
			
			if (val >= UpgradeData.TimeStoneDragonPotionCoolTimeReduceMax)
			{
				val = UpgradeData.TimeStoneDragonPotionCoolTimeReduceMax;
			}
			int upAmount = DragonPotionCooltimeStoneAmount;
			DragonPotionCooltimeStoneAmount = upAmount + UpgradeData.TimeStoneDragonPotionCoolTimeReduceStoneAmountRate;
			
			saveData(DragonPotionReduceCoolTime_lv_key, val.ToString());
		}
		
		get {
			return getData(DragonPotionReduceCoolTime_lv_key);
		}
	}

	/// <summary>
	/// Ten per level: level 3 gives 30.
	/// </summary>
	public static int DragonPotionReduceCoolTime
	{
		get
		{
			int val = DragonPotionReduceCoolTime_lv * UpgradeData.TimeStoneDragonPotionCoolTimeReduceBase;
			return val;
		}
	}

	public static int DragonPotionCooltimeStoneAmount {
		set {
			saveData(DragonPotionCooltimeStoneAmount_key, value.ToString());
		}
		
		get {
			int val = getData(DragonPotionCooltimeStoneAmount_key);
			if(val == 0)
			{
				val = UpgradeData.TimeStoneDragonPotionCoolTimeReduceUpAmountBase;
			}
			return val;
		}
	}



	/// <summary>
	/// Written directly to the same section with no clamp or cost step; a missing entry reads as 0.
	/// </summary>
	public static int TimeTravelTime {

		set {

			SaveData.data[TimeStoneData_key] [TimeTravel_key] = value.ToString ();
			SaveData.save ();
		}

		get {

			int val = 0;
			
			if (SaveData.data [TimeStoneData_key] [TimeTravel_key] != null) {
				
				val = SaveData.data [TimeStoneData_key] [TimeTravel_key].AsInt;
			}
			
			return val;
		}
	}

	public static int clearTime {
		
		set {
			
			SaveData.data[TimeStoneData_key] [clearTime_key] = value.ToString ();
			SaveData.save ();
		}
		
		get {
			
			int val = 0;
			
			if (SaveData.data [TimeStoneData_key] [clearTime_key] != null) {
				
				val = SaveData.data [TimeStoneData_key] [clearTime_key].AsInt;
			}
			
			return val;
		}
	}

	/// <summary>
	/// A missing entry reads as 1, not 0, so the starting level is 1.
	/// </summary>
	public static int FingerProtectLv {
		set {
			
			SaveData.data[TimeStoneData_key] [FingerProtectLv_key] = value.ToString ();
			SaveData.save ();
		}
		
		get {
			
			int val = 1;
			
			if (SaveData.data [TimeStoneData_key] [FingerProtectLv_key] != null) {
				
				val = SaveData.data [TimeStoneData_key] [FingerProtectLv_key].AsInt;
			}
			
			return val;
		}
	}

	/// <summary>
	/// Counts only the levels above the first: level 1 gives 0 and level 3 gives 20.
	/// FingerProtectNextEffect for level 3 gives 30.
	/// </summary>
	public static int FingerProtectEffect
    {
		get{

            int val = UpgradeData.TimeStoneFingerProtectUpBase * (FingerProtectLv - 1);
			return val;
		}
	}

    public static int FingerProtectNextEffect
    {
        get
        {

            int val = UpgradeData.TimeStoneFingerProtectUpBase * FingerProtectLv;
            return val;
        }
    }

	/// <summary>
	/// Cost grows linearly with the level: level 3 costs 25 × 3 = 75.
	/// </summary>
	public static int FingerProtectLvUpAmount
	{
        get
        {
            int val = UpgradeData.TimeStoneFingerProtectUpAmount * FingerProtectLv;
            return val;
        }
	}

	/// <summary>
	/// Writes the string under this class's section and persists SaveData at once, so every setter
	/// triggers a save.
	/// </summary>
	static void saveData(string key, string value)
	{
		SaveData.data[TimeStoneData_key] [key] = value;
		SaveData.save ();
	}

	/// <summary>
	/// Returns 0 when the entry is absent, which the cost getters treat as a cue to use their base
	/// value.
	/// </summary>
	static int getData(string key)
	{
		int val = 0;
		
		if (SaveData.data [TimeStoneData_key] [key] != null) {
			
			val = SaveData.data [TimeStoneData_key] [key].AsInt;
		}
		
		return val;
	}

}
