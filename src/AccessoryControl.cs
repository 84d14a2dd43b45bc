using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Makes new accessories: a low or high draw (paid by AccessoryGetExplain) or a merge result. Each
/// new one is saved at the end of the list, the list is redrawn and its panel shows.
/// </summary>
public class AccessoryControl : MonoBehaviour {

	public static AccessoryControl current;

	public const int LowFairyAmount = 30;
	public const int LowTimeAmount = 3;
	public const int HighFairyAmount = 100;
	public const int HighTimeAmount = 10;

	public Sprite[] AcSprites;
	public Color[] AcColorType;

	[HideInInspector]
	public ACData tempACData;

	// acType indexes AcSprites and names the accessory: a ring or a necklace, the Lv2 look from
	// grade 3 up.
	static readonly string[] acTypeNames = { "ringLv1", "ringLv2", "neckLv1", "neckLv2" };

	// Percent chances of grades 1 to 4.
	static readonly int[] lowGradeChance = { 70, 25, 5, 0 };
	static readonly int[] highGradeChance = { 0, 50, 35, 15 };

	void Awake(){
		current = this;
	}

	public void GetLowAccessory(){
		MakeAccessory(GetGrade(lowGradeChance));
	}

	public void GetHighAccessory(){
		MakeAccessory(GetGrade(highGradeChance));
	}

	public void GetMergedItem(int grade){
		if(grade > AccessoryData.MaxGrade){
			grade = AccessoryData.MaxGrade;
		}
		MakeAccessory(grade);
	}

	int GetGrade(int[] chance){
		int roll = UnityEngine.Random.Range(0, 100);

		for(int i = 0; i < chance.Length; i++){
			if(roll < chance[i]){
				return i + 1;
			}
			roll -= chance[i];
		}
		return 1;
	}

	/// <summary>
	/// Gives the new accessory grade different abilities, each with its own roll; a petSkill
	/// ability picks the pet it raises.
	/// </summary>
	void MakeAccessory(int grade){
		ACData data = new ACData();
		data.lv = grade;
		data.acType = UnityEngine.Random.Range(0, 2) * 2 + (grade >= 3 ? 1 : 0);
		data.colorType = UnityEngine.Random.Range(0, AcColorType.Length);
		data.name = AccessoryText.GetText(acTypeNames[data.acType]);

		List<AccessoryData.Ability> abilities = new List<AccessoryData.Ability>((AccessoryData.Ability[])Enum.GetValues(typeof(AccessoryData.Ability)));

		for(int i = 1; i <= grade; i++){
			AccessoryData.Ability ability = abilities[UnityEngine.Random.Range(0, abilities.Count)];
			abilities.Remove(ability);

			if(ability == AccessoryData.Ability.petSkill){
				data.petSort = (PetData.PetSort)UnityEngine.Random.Range(1, Enum.GetValues(typeof(PetData.PetSort)).Length);
			}

			AccessoryData.SetEffect(data, i, ability.ToString(), AccessoryData.RandomValue(ability, grade));
		}

		AccessorySaveData.AddAccessory(data);
		tempACData = data;

		AccessoryListViewControl.current.SetCell();
		AccessoryExplain.current.ShowExplainPanel(data, true);
	}
}
