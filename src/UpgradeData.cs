/*
 * Holds the game's tuning constants as static readonly fields grouped by feature, plus static
 * formulas that turn levels into costs, stats and amounts. Several formulas read the current level
 * from GameData or TimeStoneData. TimeStoneData in turn reads its caps, steps and base costs from
 * here. Many formulas truncate a float result, or each loop step, to a whole number.
 */
using UnityEngine;

public class UpgradeData : MonoBehaviour
{
	
	#region HERO
	public static readonly int PowerUpgradeBaseCost = 100;
	public static readonly long HeroAttackPointBase = 10;
	public static readonly long HeroBasicHp = 80;
	public static readonly long HeroHPBasicCost = 100;
	#endregion
	
	#region POTION
	public static readonly int PotionBasicHealAmount = 50;
	public static readonly long PotionUpgradeBasicCost = 50;
	public static readonly int PotionBasicCoolTime = 30;
	public static readonly float PotionHealRate = 0.7f;

	#endregion
	
	#region BAG
	public static readonly long BagBasicCost = 100;
	public static readonly int BagUpgradeAmount = 100;
	public static readonly int BagBaseCapacity = 100;
	#endregion
	
	#region EQUIP
	public static readonly float EquipPowerUpRate = 3.2f;
	public static readonly float EquipCriticalUp = 1f;
	public static readonly float EquipCriticalUpStep = 0.1f;
	public static readonly int MaxEquipLv = 30;
	public static readonly int EquipStaticCost = 100;
	public static readonly float EquipCostUpRate = 1.1f;
	#endregion
	
	

	#region TIMESTONE

	/// <summary>
	/// Time-stone tuning read by TimeStoneData. Base is the effect per level, AmountBase the
	/// starting cost, Max the level cap, and StoneAmountRate the cost added per upgrade.
	/// </summary>
	public static readonly int TimeStoneSpeedUpBase = 10;
	public static readonly int TimeStoneSpeedUpAmountBase = 5;
	public static readonly int TimeStoneSpeedUpMax = 30;
	public static readonly int TimeStoneSpeedUpStoneAmountRate = 1;

	public static readonly int TimeStoneHpUpBase = 10;
	public static readonly int TimeStoneHpUpAmountBase = 5;
	public static readonly int TimeStoneHpUpMax = 100;
	public static readonly int TimeStoneHpUpStoneAmountRate = 1;

	public static readonly int TimeStoneRecoverAmountBase = 5;
	public static readonly int TimeStoneRecoverMax = 100;
	public static readonly int TimeStoneRecoverStoneAmountRate = 1;

	public static readonly int TimeStonePotionCoolTimeReduceBase = 1;
	public static readonly int TimeStonePotionCoolTimeReduceUpAmountBase = 5;
	public static readonly int TimeStonePotionCoolTimeReduceMax = 20;
	public static readonly int TimeStonePotionCoolTimeReduceStoneAmountRate = 1;

	public static readonly int TimeStoneDragonPotionCoolTimeReduceBase = 10;
	public static readonly int TimeStoneDragonPotionCoolTimeReduceUpAmountBase = 5;
	public static readonly int TimeStoneDragonPotionCoolTimeReduceMax = 18;
	public static readonly int TimeStoneDragonPotionCoolTimeReduceStoneAmountRate = 1;

	public static readonly int TimeStoneDragonPotionEffectUpBase = 30;
	public static readonly int TimeStoneDragonPotionEffectUpUpAmountBase = 5;
	public static readonly int TimeStoneDragonPotionEffectUpMax = 30;
	public static readonly int TimeStoneDragonPotionEffectUpStoneAmountRate = 1;

	/// <summary>
	/// UpBase feeds FingerProtectEffect and FingerProtectNextEffect, and UpAmount feeds
	/// FingerProtectLvUpAmount in TimeStoneData.
	/// </summary>
	public static readonly int TimeStoneFingerProtectUpBase = 10;
	public static readonly int TimeStoneFingerProtectUpAmount = 25;
	public static readonly int TimeStoneFingerProtectMaxLv = 8;


	#endregion 
	
	#region DRAGON_POTION
	
	public static readonly int DragonPotionBaseCost = 100;
	public static readonly float DragonPotionUpgradeCostRate = 1.3f;
	public static readonly float DragonPotionPowerUpRate = 0.3f;
	public static readonly float DragonPotionBaseEffect = 2.0f;
	public static readonly int DragonPotionEffectTime = 20;
	public static readonly int DragonPotionCoolTime = 300;
	public static readonly int DragonPotionMax = 50;
	#endregion
	
	#region CRAFT
	public static readonly long CraftUpgradeCostRate = 10;
	#endregion
	
	#region DEAL
	public static readonly int MaxDealLv = 90;
	public static readonly float DealRate = 1.2f;
	#endregion
	
	#region ENEMY
	public static readonly long EnemyBasicHp = 1000;
	public static readonly float EnemyHpIncreaseRate = 1.5f;
	public static readonly float EnemyBossHp = 3f;
	#endregion
	
	#region ITEMDROP
	public static readonly int EnemyMinItemCount = 4;
	public static readonly float EnemyIncreaseItemCountRate = 0.2f;
	public static readonly float BossItemRate = 3f;
	#endregion
	
	#region ATTACK_POINT
	public static readonly int EnemyBasicAttack = 40;
	public static readonly float EnemyAttackIncreaseRate = 0.18f;
	#endregion
	
	#region ITEM_DROP_RATE
	public static readonly float EnemyItemDropIncreaseRate = 0.07f;
	#endregion
	
	#region SHOP
	
	#region FAIRY_BLESS
	public static readonly int FairyBlessStoneAmount = 50;
	public static readonly float FairyBlessEffect = 2f;
	public static readonly int FairyBlessEffectAndCooltimeSec = 180;
	#endregion
	
	#region SPEED
	public static readonly int MaxSpeedLv = 50;
	public static readonly int SpeedUpStoneAmount = 10;
	public static readonly float SpeedUpStoneAmountRate = 1.12f;
	public static readonly float SpeedUpAmount = 0.1f;
	#endregion
	
	#region SLAVESPEED
	public static readonly int MaxSlaveSpeedLv = 10;
	public static readonly int SlaveSpeedUpStoneAmount = 100;
	public static readonly float SlaveSpeedUpAmount = 0.5f;
	#endregion
	
	#region EXCHANGE
	public static readonly int ExchangeGoldAmount = 10000;
	public static readonly int ExchangeGoldBasicFairyStoneAmount = 100;
	#endregion

	#region FAIRY_STONE

	public static readonly int FairyStonChargeAmount1 = 80;
	public static readonly int FairyStonChargeAmount2 = 500;
	public static readonly int FairyStonChargeAmount3 = 1200;
	public static readonly int FairyStonChargeAmount4 = 3200;
	public static readonly int FairyStonChargeAmount5 = 15000;

	#endregion

	public static readonly int SNSRewardFariyStone = 50;

	public static readonly float TimeTravelTimeStoneRate = 0.3f;

	public static readonly int TimeTravelMinStage = 100;

	public static readonly int FairyRewardGoldBaseAmount = 2;

	public static readonly int[] FairyRewardAmount = { 200, 400, 700, 1000, 1300, 1700, 2000, 2300, 2700, 3000, 3500, 4000, 5000, 6000, 7000, 8000, 9000, 10000 };

	public static readonly int AddedFairyAmount = 5;
	public static readonly int[] AddedFairyStoneAmount = { 100, 200, 300, 500, 700, 1000, 1200, 1500, 1700, 2000, 2300, 2500, 2700, 3000, 3500, 4000, 4500, 5000, 6000, 7000, 8000, 9000, 10000 };

	public static readonly int ItemDropMaxValue = 80;
	#endregion

	#region EquipSkill
	public static readonly int EquipSkillDealUpBase = 5;
	public static readonly int EquipSkillReducePotionCoolBase = 4;
	public static readonly int EquipSkillRecoverHpBase = 3;
	#endregion

	/// <summary>
	/// Adds half the square of the level, then truncates: val 100 and lv 5 give 100 + 12.5, which
	/// becomes 112.
	/// </summary>
	public static long PowerUpgradeCost(long val, int lv)
	{
		return((long) ((val) + (lv * lv * 0.5f)));
	}

	/// <summary>
	/// Half of 10 plus the hero attack level, truncated: level 5 gives 7.
	/// </summary>
	public static long PowerUpgrade
	{
		get
		{
			long heroAttackLV = GameData.HeroAttackLV;
			long val = (long) ((10 + heroAttackLV) * 0.5f);
			return val;
		}
	}

	/// <summary>
	/// With attack level 5, val 100 becomes 100 + 7 - 1 = 106.
	/// </summary>
	public static long PowerUp(long val)
	{
		return val + PowerUpgrade - 1;
	}

	/// <summary>
	/// Starts at 10 and adds the truncated value of (10 + i) / 2 for i from 1 to lv - 1. Level 1 or
	/// below stays 10, and level 3 gives 10 + 5 + 6 = 21.
	/// </summary>
	public static long HeroAttackPoint(int lv)
	{
		long val = HeroAttackPointBase;
		for (int i = 1; i < lv; i++)
		{
			val += (long) ((10 + i)*0.5f);
		}
		return val;
	}

	/// <summary>
	/// Starts at 100 and adds the truncated value of i² / 2 for i from 0 to lv - 1. For lv 4 this
	/// adds 0 + 0 + 2 + 4, giving 106.
	/// </summary>
	public static long HeroAttackUpgradeCost(int lv)
	{
		long val =PowerUpgradeBaseCost;
		for (int i = 0; i < lv; i++)
		{
			val += (long) ((i * i) * 0.5f);
		}
		return val;
	}
	
	/// <summary>
	/// Level 5 gives 15.
	/// </summary>
	public static int HeroHpUpgrade
	{ 
		get 
		{
			int heroHpLv = GameData.HeroHpLv;
			int val = 10 + heroHpLv;
			return val;
		}

	}

	public static long HeroMaxHp__(long val)
	{
		return val + HeroHpUpgrade - 1;
	}

	public static long HeroHpUpgradeCost__(long cost, int lv)
	{
		return (long) ((cost) + ((lv) * (lv) * 0.5f));
	}

	/// <summary>
	/// Starts at 80 and adds 10 + i for each of lv steps. Lv 3 gives 80 + 10 + 11 + 12 = 113, and
	/// lv 0 stays 80.
	/// </summary>
	public static long HeroMaxHp(int lv)
	{
		long val = HeroBasicHp;
		for (int i = 0; i < lv; i++)
		{
			val += 10 + i;
		}
		return val;
	}


	/// <summary>
	/// Same steps as HeroAttackUpgradeCost from base HeroHPBasicCost (100): lv 4 gives 106.
	/// </summary>
	public static long HeroHpUpgradeCost(int lv)
	{
		long val =  HeroHPBasicCost;
		for (int i = 0; i < lv; i++)
		{
			val += (long) ((i * i ) * 0.5f);
		}
		return val;
	}

	/// <summary>
	/// Truncated value of (3 + level) / 2: level 4 gives 3.
	/// </summary>
	public static long PotionUpgradeAmount
	{
		get
		{
			int potionLv = GameData.CurrentPotionLv;
			long val = (int)((3 + potionLv) * 0.5f);
			return val;
		}
	}
	
	/// <summary>
	/// Cost 50 and lv 3 give 59.
	/// </summary>
	public static long PotionUpgradeCost(long cost, int lv)
	{
		return cost + lv * lv;
	}

	/// <summary>
	/// At potion level 4, val 50 becomes 50 + 3 - 1 = 52.
	/// </summary>
	public static long PotionAmount(long val)
	{
		return val + PotionUpgradeAmount - 1;
	}
	
	/// <summary>
	/// Val 100 and lv 5 give 125.
	/// </summary>
	public static long BagUpgradeCostRate(long val, int lv)
	{
		return val + (lv * lv);
	}
	
	/// <summary>
	/// Multiplies by 1.1 and truncates: 100 gives 110 and 15 gives 16.
	/// </summary>
	public static long EquipUpgradeCost(long cost)
	{
		return (long) ((cost) * EquipCostUpRate);
	}
	
	
//	Time Stone
	
	public static int TimeStoneRecoverUpBase
	{
		get
		{
			// One above the stored recovery level.
			return TimeStoneData.RecoverHpPerSec_lv + 1;

		}
	}

	/// <summary>
	/// Sum of 1 through lv: lv 4 gives 10, and lv 0 or below gives 0.
	/// </summary>
	public static int TimeStoneReCoverAmount(int lv)
	{
		int val = 0;
		for (int i = 1; i < lv + 1; i ++)
		{
			val += i;
		}
		return val;
	}
	



	//=============================================================================================================
	
	public static long EnemyAttackPoint(int stage)
	{
		// Starts at 40 and adds the truncated value of i × 0.09 for each index below stage.
		// Nothing is added until i reaches 12, so stage 13 gives 41.
		long val = EnemyBasicAttack;
		for (int i = 0; i < stage; i ++)
		{
			long count = (long)(i * 0.09f);
			val = val + count;
		}
		return val;
	}
}
