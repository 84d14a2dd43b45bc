using UnityEngine;

/// <summary>
/// Accessory abilities and grades. An accessory of grade n carries n different abilities (ACData
/// holds up to five, MaxGrade). A value is a roll in the ability's range times the grade.
/// </summary>
public class AccessoryData {

	/// <summary>
	/// The names are the ACData effect names and the keys of "Accessory - allowOverlap" and of the
	/// accessory texts.
	/// </summary>
	public enum Ability {
		attackPer, attackPnt, hpPer, hpPnt, hpPotionPer,
		dpEffectIncrease, itemCostIncrease, criticalPer, criticalDmg, regenPer, regenPnt,
		dpCoolReduce, itemDropCount, petSkill, fairyblessDiscount, buyGoldDiscount,
		reduceEquipUpgrade, reduceDealUpgrade, fairygold
	}

	public const int MaxGrade = 5;

	// Roll range at grade 1, in Ability order. Percent abilities are whole percents, dpCoolReduce
	// is seconds, petSkill is pet levels, itemDropCount is throws per kill and fairygold is a flag;
	// the last two do not grow with the grade.
	static readonly int[,] valueRange = {
		{1, 3}, {5, 20}, {1, 3}, {20, 80}, {1, 3},
		{2, 5}, {1, 3}, {1, 2}, {2, 5}, {1, 3}, {1, 5},
		{3, 6}, {2, 3}, {1, 1}, {2, 4}, {2, 4},
		{1, 3}, {1, 3}, {1, 1}
	};

	public static int RandomValue(Ability ability, int grade){
		int index = (int)ability;
		int value = Random.Range(valueRange[index, 0], valueRange[index, 1] + 1);

		if(ability == Ability.itemDropCount || ability == Ability.fairygold){
			return value;
		}
		return value * grade;
	}

	/// <summary>
	/// n is the effect slot, 1 to 5 (effectName1/effectVal1 to effectName5/effectVal5).
	/// </summary>
	public static string EffectName(ACData data, int n){
		return (string)typeof(ACData).GetField("effectName" + n).GetValue(data);
	}

	public static int EffectValue(ACData data, int n){
		return (int)typeof(ACData).GetField("effectVal" + n).GetValue(data);
	}

	public static void SetEffect(ACData data, int n, string effect, int value){
		typeof(ACData).GetField("effectName" + n).SetValue(data, effect);
		typeof(ACData).GetField("effectVal" + n).SetValue(data, value);
	}
}
