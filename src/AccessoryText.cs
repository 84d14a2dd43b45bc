/*
 * Looks up accessory UI strings by key through TextParser.GetAccessoryText. The enum lists the
 * known keys, and the two overloads accept either an enum member or a raw string.
 */
using UnityEngine;

public class AccessoryText : MonoBehaviour {

	public enum AccessoryTextEnum
	{
		ringLv1, ringLv2,
		neckLv1, neckLv2,
		attackPer, attackPnt,
		hpPer, hpPnt, hpPotionPer, dpEffectIncrease, itemCostIncrease, criticalPer, criticalDmg,
		regenPer, regenPnt, dpCoolReduce, itemDropCount, petSkill, fairyblessDiscount, buyGoldDiscount,
		reduceEquipUpgrade, reduceDealUpgrade, fairygold, allpetSkill,
		noOverlap, getAccessory, accessory, mergeAccessory, showHero, lowGrade, highGrade,
		getFairyExplain, getTimeExplain, maxCapacity,
		sellAccessory, equip, equiped, unEquipExplain, mergeExplain, mergeExplain2, mergeStart, mergeGo,
		GoAccessoryView, GoGameView, confrimLv, fullAccessory, heroSetting, sellBtn, gradeWarning

	}

	/// <summary>
	/// The enum member's name becomes the key, so mergeStart looks up "mergeStart" and renaming a
	/// member changes which text is found.
	/// </summary>
	public static string GetText(AccessoryTextEnum sort)
	{
		
		return TextParser.GetAccessoryText(sort.ToString());
		
	}
	
	/// <summary>
	/// Takes any string, so keys outside the enum can still be looked up.
	/// </summary>
	public static string GetText(string sort)
	{
		
		return TextParser.GetAccessoryText(sort);
		
	}

}
